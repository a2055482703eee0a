// Stand-in for the terminal program d5TerminalPC.exe, which can't be had here: it only records
// that it was started.
using System;
using System.IO;

namespace d5TerminalPC
{
    static class Program
    {
        /// <summary>
        /// Appends its arguments and working folder to d5TerminalPC.log beside itself.
        /// </summary>
        static int Main( string[] args )
        {
            string line = "d5TerminalPC stand-in started with '" + String.Join( " ", args ) + "' in " + Environment.CurrentDirectory;
            File.AppendAllText( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "d5TerminalPC.log" ), line + Environment.NewLine );
            Console.WriteLine( line );
            return 0;
        }
    }
}
