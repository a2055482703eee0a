using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace d5USBBoot.IO
{
    /// <summary>
    /// Command-line, embedded-resource and file helpers. Message reports each file as it is
    /// written.
    /// </summary>
    class FileHelper
    {
        public event USBInstaller.MessageHandler Message;

        private void OnMessage( string message )
        {
            if ( Message != null )
            {
                Message( message );
            }
        }

        /// <summary>
        /// True when the exact flag is on the command line.
        /// </summary>
        public bool FindArg( string arg, string[] args )
        {
            return Array.IndexOf( args, arg ) >= 0;
        }

        /// <summary>
        /// Opens the resource embedded under that plain name in this program's assembly.
        /// </summary>
        public Stream GetEmbeddedFile( string name )
        {
            Stream stream = typeof( FileHelper ).Assembly.GetManifestResourceStream( name );
            if ( stream == null )
            {
                throw new FileNotFoundException( "No embedded file " + name, name );
            }
            return stream;
        }

        public static void CreateDirectoryRecursive( string dir )
        {
            Directory.CreateDirectory( dir );
        }

        /// <summary>
        /// Unpacks every entry of the zip into dir, folders included, and closes the zip.
        /// </summary>
        public void UnzipStream( Stream zip, string dir )
        {
            CreateDirectoryRecursive( dir );
            using ( ZipInputStream zipStream = new ZipInputStream( zip ) )
            {
                ZipEntry entry;
                while ( ( entry = zipStream.GetNextEntry() ) != null )
                {
                    string path = Path.Combine( dir, entry.Name );
                    if ( entry.IsDirectory )
                    {
                        CreateDirectoryRecursive( path );
                    }
                    else
                    {
                        CreateDirectoryRecursive( Path.GetDirectoryName( path ) );
                        SaveStream( zipStream, path );
                    }
                }
            }
        }

        public void SaveStream( Stream source, string fileName )
        {
            OnMessage( "Writing " + Path.GetFileName( fileName ) );
            using ( FileStream file = File.Create( fileName ) )
            {
                source.CopyTo( file );
            }
        }
    }
}
