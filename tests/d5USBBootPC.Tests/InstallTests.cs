/*
 * Drives the installer and main window against throwaway folders under the temp path, each holding
 * a System folder with the terminal program copied from the test output. Each test first sets the
 * statics it depends on (Program.settings, USBInstaller strings, the restart flag), then builds
 * the installer or form, then acts. The autorun tests run the form on a real message loop, with a
 * one-minute timer as a guard, and then check files on disk, including a log the terminal program
 * appends beside itself when it starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using d5USBBoot.PC;

namespace d5USBBoot.Tests
{
    /// <summary>
    /// Tests that set the program's static settings and paths, so they run one at a time.
    /// </summary>
    public class InstallTests
    {
        private static string NewDasa5Dir()
        {
            // A random file name under the temp path gives each test its own folder.
            string dir = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
            Directory.CreateDirectory( Path.Combine( dir, "System" ) );
            // The terminal program goes into System, which is where the restart test expects its
            // log to appear.
            File.Copy( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "d5TerminalPC.exe" ), Path.Combine( dir, "System", "d5TerminalPC.exe" ) );
            // Points USBInstaller's static strings at this folder; "App" is the name behind the
            // App.ins5 file that the install test checks.
            USBInstaller.SetStrings( dir, "d5InstallerPC.exe", "App" );
            return dir;
        }

        [Fact]
        public void WindowOpensWithDefaultSettingsAfterAReadFailure()
        {
            // Replaces the static settings with a freshly constructed object before the form reads
            // them.
            Program.settings = new USBBootSettings();

            using ( MainForm form = new MainForm() )
            {
                // With these default settings, the window title is expected to be a single space.
                Assert.Equal( " ", form.Text );
            }
        }

        [Fact]
        public void InstallPutsTheSetupToolInPlaceAndRunsIt()
        {
            string dir = NewDasa5Dir();
            List<string> messages = new List<string>();
            USBInstaller installer = new USBInstaller( null );
            // Collects every message the installer raises; the Writing line has the same form that
            // FileHelper.SaveStream reports.
            installer.Message += messages.Add;

            installer.InstallD5Installer();

            Assert.True( installer.InstallApplication() );
            Assert.True( File.Exists( Path.Combine( dir, "Install", "Installer", "d5InstallerPC.exe" ) ) );
            // The package file and the Temp folder are both expected to be gone once the
            // application install returns.
            Assert.False( File.Exists( Path.Combine( dir, "Install", "App.ins5" ) ) );
            Assert.False( Directory.Exists( Path.Combine( dir, "Temp" ) ) );
            Assert.Contains( "Writing d5InstallerPC.exe", messages );
            Assert.Contains( "Running d5Installer", messages );
        }

        [Fact]
        public void SecondInstallReplacesTheEarlierInstaller()
        {
            string dir = NewDasa5Dir();
            new USBInstaller( null ).InstallD5Installer();
            string leftOver = Path.Combine( dir, "Install", "Installer", "old.txt" );
            // An extra file in the Installer folder shows whether the second install clears the
            // folder rather than only overwriting the setup tool.
            File.WriteAllText( leftOver, "" );

            new USBInstaller( null ).InstallD5Installer();

            Assert.False( File.Exists( leftOver ) );
            Assert.True( File.Exists( Path.Combine( dir, "Install", "Installer", "d5InstallerPC.exe" ) ) );
        }

        /// <summary>
        /// Runs the form in autorun; a form still open after a minute is closed and fails.
        /// </summary>
        private static void RunAutorun( string dir, bool restart )
        {
            Program.settings = new USBBootSettings();
            Program.settings.dasa5Dir = dir;
            Program.settings.installAutorun = true;
            Program.restartd5TerminalPC = restart;
            bool timedOut = false;
            using ( MainForm form = new MainForm() )
            using ( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() )
            {
                timer.Interval = 60000;
                // A Windows Forms timer ticks on the thread running Application.Run, so Close ends
                // the loop; timedOut tells this path apart from the form closing itself.
                timer.Tick += delegate { timedOut = true; form.Close(); };
                timer.Start();
                Application.Run( form );
            }
            Assert.False( timedOut );
            Assert.True( File.Exists( Path.Combine( dir, "Install", "Installer", "d5InstallerPC.exe" ) ) );
        }

        [Fact]
        public void AutorunInstallsAndClosesWithoutRestart()
        {
            string dir = NewDasa5Dir();

            RunAutorun( dir, false );

            // Gives any terminal process that was started a second to write its log before
            // checking that none did.
            Thread.Sleep( 1000 );
            Assert.False( File.Exists( Path.Combine( dir, "System", "d5TerminalPC.log" ) ) );
        }

        [Fact]
        public void AutorunRestartStartsTheTerminalProgram()
        {
            string dir = NewDasa5Dir();
            string log = Path.Combine( dir, "System", "d5TerminalPC.log" );

            RunAutorun( dir, true );

            // Polls up to 100 times at 100 ms, about ten seconds, because the log is written by a
            // separate process.
            for ( int i = 0; i < 100 && !File.Exists( log ); i++ )
            {
                Thread.Sleep( 100 );
            }
            // The terminal program logs its arguments and working folder, so this expects the -o
            // flag and a start in System; Trim drops the newline that AppendAllText adds.
            Assert.Equal( "d5TerminalPC stand-in started with '-o' in " + Path.Combine( dir, "System" ), File.ReadAllText( log ).Trim() );
        }
    }
}
