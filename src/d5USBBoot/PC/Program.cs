/*
 * Entry point: it reads the embedded d5USBBoot.xml into the shared settings and hands its paths to
 * USBInstaller. Command-line switches then override the install options before MainForm runs. With
 * -installer it first waits for any running d5InstallerPC process to end. A settings error is
 * shown but does not stop startup, so the form can run with default field values.
 */
using System;
using System.Windows.Forms;

using d5USBBoot.IO;

namespace d5USBBoot.PC
{
    static class Program
    {
        /// <summary>
        /// Shared with MainForm and filled by ReadAndApplySettings before any form exists.
        /// </summary>
        public static USBBootSettings settings = new USBBootSettings();
        /// <summary>
        /// Set only from the command line. It becomes true only when -install and -autorun are
        /// given and -norestart is absent.
        /// </summary>
        public static bool restartd5TerminalPC = false;

        [STAThread]
        static void Main( string[] args )
        {
            FileHelper fh = new FileHelper();
            ReadAndApplySettings( fh );

            if ( fh.FindArg( "-installer", args ) )
            {
                WaitForProcessExit( "d5InstallerPC.exe", false );
            }

            if ( fh.FindArg( "-install", args ) )
            {
                settings.installEnabled = true;
                // -install forces install on and replaces the XML autorun value, so without
                // -autorun it becomes false.
                settings.installAutorun = fh.FindArg( "-autorun", args );
                if ( settings.installAutorun )
                {
                    restartd5TerminalPC = !fh.FindArg( "-norestart", args );
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void ReadAndApplySettings( FileHelper fh )
        {
            try
            {
                settings.ReadSettings( fh.GetEmbeddedFile( "d5USBBoot.xml" ) );
                USBInstaller.SetStrings( settings.dasa5Dir, settings.d5InstallerFileName, settings.applicationName );
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.ToString(), "Error when reading d5USBBoot.xml" );
            }
        }

        private static void WaitForProcessExit( string name, bool closeWindow )
        {
            try
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName( System.IO.Path.GetFileNameWithoutExtension( name ) );
                foreach ( System.Diagnostics.Process p in processes )
                {
                    try
                    {
                        if ( closeWindow )
                        {
                            p.CloseMainWindow();
                        }
                        // Each matching process gets 15000 ms to exit before it is killed. An
                        // exception from one process skips the rest, because the outer catch ends
                        // the loop.
                        if ( !p.WaitForExit( 15000 ) )
                        {
                            p.Kill();
                            p.WaitForExit();
                        }
                    }
                    finally
                    {
                        p.Close();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
