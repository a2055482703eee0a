/*
 * Drives the install window. The constructor titles the form from Program.settings, which Main
 * fills before creating it, and hides the install button when install is disabled or runs
 * automatically. In autorun mode the Load handler then queues Install by itself. Install builds a
 * USBInstaller, shows its progress text in the message label, unpacks the installer and runs the
 * application package. After a success in autorun mode it can start d5TerminalPC and then closes.
 * The close button starts d5TerminalPC before closing, while the exit button only closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace d5USBBoot.PC
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();

            Text = Program.settings.applicationName + " " + Program.settings.applicationVersion;
            installButton.Visible = Program.settings.installEnabled && !Program.settings.installAutorun;
        }

        private void MainForm_Load( object sender, EventArgs e )
        {
            if ( Program.settings.installAutorun )
            {
                // BeginInvoke posts Install to the message queue, so it runs after Load returns
                // and the form can appear, rather than blocking inside the Load event.
                BeginInvoke( new InstallHandler( Install ) );
            }
        }

        private void OnMessage( string message )
        {
            messageLabel.Text = message;
            // Forces an immediate repaint, because Install blocks the UI thread and the message
            // loop cannot redraw the label until it returns.
            messageLabel.Update();
        }

        private void installButton_Click( object sender, EventArgs e )
        {
            // Clears any earlier result text before asking for confirmation.
            OnMessage("");

            if ( MessageBox.Show( this, Text + " will be installed.", "Install", MessageBoxButtons.OKCancel ) != DialogResult.OK )
            {
                return;
            }

            Install();
        }

        private delegate void InstallHandler();
        private void Install()
        {
            // Repaints the form first so it is drawn before the long blocking install begins.
            Update();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A null destination means a Start.exe found in the unpacked installer is not
                // copied anywhere.
                USBInstaller installer = new USBInstaller( null );

                installer.Message += OnMessage;
                try
                {
                    installer.InstallD5Installer();
                    // InstallApplication returns false when d5Installer exits with a nonzero code,
                    // while exceptions from either step go to the outer catch.
                    if ( installer.InstallApplication() )
                    {
                        OnMessage( "Install Successfull" );
                        Update();
                        // In autorun mode the form closes itself after success, and it launches
                        // d5TerminalPC first unless -norestart was passed.
                        if ( Program.settings.installAutorun )
                        {
                            if ( Program.restartd5TerminalPC )
                            {
                                StartD5TerminalPC();
                            }
                            Close();
                        }
                    }
                    else
                    {
                        OnMessage( "Install Failed" );
                    }
                }
                finally
                {
                    // Runs even when a step throws, so the wait cursor is restored before the
                    // outer catch shows the error.
                    installer.Message -= OnMessage;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( this, exception.Message, "Install Failed" );
                OnMessage( "Install Failed" );
            }
        }

        private void StartD5TerminalPC()
        {
            try
            {
                // Resolves dasa5Dir, which may be relative, against the current directory into an
                // absolute System folder. That folder is both the executable's location and its
                // working directory.
                string systemDir = Path.GetFullPath( Path.Combine( Program.settings.dasa5Dir, "System" ) );
                string executable = Path.Combine( systemDir, "d5TerminalPC.exe" );
                
                ProcessStartInfo info = new ProcessStartInfo( executable, "-o" );
                info.WorkingDirectory = systemDir;

                using ( Process process = Process.Start( info ) )
                {
                    // Waits until the started program accepts input before the caller closes the
                    // form. Any failure, including a missing executable, is swallowed by the empty
                    // catch.
                    process.WaitForInputIdle();
                }
            }
            catch
            {
            }
        }

        private void closeButton_Click( object sender, EventArgs e )
        {
            StartD5TerminalPC();
            Close();
        }

        private void exitButton_Click( object sender, EventArgs e )
        {
            Close();
        }
    }
}
