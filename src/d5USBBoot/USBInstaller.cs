/*
 * Unpacks the embedded d5Installer.zip into an Install\Installer folder under the configured root,
 * then runs that installer on the embedded Application.ins5 package. SetStrings must be called
 * first, because every path lives in static fields derived from the root folder. An instance adds
 * only an optional destination for Start.exe. InstallD5Installer should run before
 * InstallApplication, which launches the file it placed. Progress text goes out through the
 * Message event, and FileHelper's messages are relayed to the same handlers during each step.
 */
using System;
using System.IO;

using d5USBBoot.IO;

namespace d5USBBoot
{
    class USBInstaller
    {
        public delegate void MessageHandler( string message );

        private static string tempDir;
        private static string installDir;
        private static string installerDir;
        private static string d5Installer;
        private static string applicationName;

        public static void SetStrings( string dasa5Dir, string d5InstallerFileName, string applicationName )
        {
            // For dasa5Dir "Dasa5" and file name "x.exe", tempDir becomes Dasa5\Temp and
            // d5Installer becomes Dasa5\Install\Installer\x.exe.
            tempDir = Path.Combine( dasa5Dir, "Temp" );
            installDir = Path.Combine( dasa5Dir, "Install" );
            installerDir = Path.Combine( installDir, "Installer" );
            d5Installer = Path.Combine( installerDir, d5InstallerFileName );
            USBInstaller.applicationName = applicationName;
        }

        private MessageHandler messageHandler;

        /// <summary>
        /// Subscribers are combined into messageHandler, and OnMessage does nothing when there are
        /// none.
        /// </summary>
        public event MessageHandler Message
        {
            add
            {
                messageHandler += value;
            }
            remove
            {
                messageHandler -= value;
            }
        }

        private void OnMessage( string message )
        {
            if ( messageHandler != null )
            {
                messageHandler( message );
            }
        }

        public USBInstaller( string startExeDestination )
        {
            this.startExeDestination = startExeDestination;
        }

        private string startExeDestination;
        
        /// <summary>
        /// Deletes dir with all its contents if it exists and then recreates it empty, so no files
        /// from an earlier run remain.
        /// </summary>
        private void PrepareDir( string dir )
        {
            if ( Directory.Exists( dir ) )
            {
                Directory.Delete( dir, true );
            }
            FileHelper.CreateDirectoryRecursive( dir );
        }

        public void InstallD5Installer()
        {
            FileHelper fh = new FileHelper();
            InstallD5Installer( fh, fh.GetEmbeddedFile( "d5Installer.zip" ) );
        }

        public void InstallD5Installer( FileHelper fh, Stream zipSource )
        {
            OnMessage( "Installing d5Installer" );

            PrepareDir( tempDir );

            // Relays FileHelper's own progress messages to this installer's subscribers while the
            // unpack runs.
            fh.Message += OnMessage;
            try
            {
                string tempInstaller = Path.Combine( tempDir, "Installer" );

                fh.UnzipStream( zipSource, tempInstaller );

                OnMessage( "Moving Files" );

                string startExeSource = Path.Combine( tempInstaller, "Start.exe" );
                // Start.exe is copied only when the archive contains it and a destination was
                // given. A copy also stays inside the folder that is moved next.
                if ( File.Exists( startExeSource ) && startExeDestination != null )
                {
                    File.Copy( startExeSource, startExeDestination, true );
                }

                // Replaces only the Installer subfolder and keeps everything else under Install,
                // because Directory.Move needs a target that does not exist.
                if ( Directory.Exists( installDir ) )
                {
                    if ( Directory.Exists( installerDir ) )
                    {
                        Directory.Delete( installerDir, true );
                    }
                }
                else
                {
                    FileHelper.CreateDirectoryRecursive( installDir );
                }
                Directory.Move( tempInstaller, installerDir );
            }
            finally
            {
                fh.Message -= OnMessage;
                // The temp folder is removed whether or not unpacking succeeded.
                Directory.Delete( tempDir, true );
            }
        }

        public bool InstallApplication()
        {
            // The package is saved as applicationName plus ".ins5" directly in the Install folder,
            // beside the Installer subfolder.
            string saveName = Path.Combine( installDir, applicationName + ".ins5" );

            OnMessage( "Extracting " + Path.GetFileName( saveName ) );

            FileHelper fh = new FileHelper();
            fh.Message += OnMessage;
            try
            {
                using ( Stream package = fh.GetEmbeddedFile( "Application.ins5" ) )
                {
                    fh.SaveStream( package, saveName );

                    OnMessage( "Running d5Installer" );

                    // Quotes the whole -file= argument so a path containing spaces reaches
                    // d5Installer as a single argument.
                    string args = String.Format( "\"-file={0}\"", saveName );
                    using ( System.Diagnostics.Process process = System.Diagnostics.Process.Start( d5Installer, args ) )
                    {
                        // Blocks until d5Installer ends. The saved package is then deleted, and
                        // only exit code 0 counts as success.
                        process.WaitForExit();
                        File.Delete( saveName );

                        return process.ExitCode == 0;
                    }
                }
            }
            finally
            {
                fh.Message -= OnMessage;
            }
        }
    }
}
