// Stand-in for the setup tool d5InstallerPC.exe, which can't be had here: it only checks that the
// package it is given can be read.
using System;
using System.IO;

namespace d5InstallerPC
{
    static class Program
    {
        /// <summary>
        /// Exits 0 when "-file=&lt;package&gt;" names a file that can be read, else 1.
        /// </summary>
        static int Main( string[] args )
        {
            string file = null;
            foreach ( string arg in args )
            {
                if ( arg.StartsWith( "-file=" ) )
                {
                    file = arg.Substring( "-file=".Length );
                }
            }
            Console.WriteLine( "d5InstallerPC stand-in given: " + String.Join( " ", args ) );
            try
            {
                File.ReadAllBytes( file );
                return 0;
            }
            catch
            {
                return 1;
            }
        }
    }
}
