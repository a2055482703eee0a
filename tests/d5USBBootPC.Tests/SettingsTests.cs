/*
 * Checks how USBBootSettings.ReadSettings fills its fields from XML. One test uses the settings
 * resource embedded in the program, and the others use short strings that Read turns into streams.
 * The cases cover skipping unknown elements, keeping defaults for absent ones, failing on a known
 * element that lacks an attribute, and FileHelper.FindArg matching only whole arguments.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

using d5USBBoot.IO;

namespace d5USBBoot.Tests
{
    public class SettingsTests
    {
        private static USBBootSettings Read( string xml )
        {
            USBBootSettings settings = new USBBootSettings();
            // ReadSettings takes a stream, so the XML is wrapped in memory as UTF-8 bytes.
            settings.ReadSettings( new MemoryStream( Encoding.UTF8.GetBytes( xml ) ) );
            return settings;
        }

        [Fact]
        public void ShippedSettingsAreReadAsProgramReadsThem()
        {
            USBBootSettings settings = new USBBootSettings();
            // GetEmbeddedFile opens the resource by its exact name from FileHelper's assembly and
            // throws FileNotFoundException if the resource is absent.
            settings.ReadSettings( new FileHelper().GetEmbeddedFile( "d5USBBoot.xml" ) );

            Assert.Equal( "dasa5", settings.dasa5Dir );
            Assert.Equal( "d5InstallerPC.exe", settings.d5InstallerFileName );
            Assert.Equal( new Version( 1, 0 ), settings.d5InstallerVersion );
            Assert.Equal( "Application", settings.applicationName );
            Assert.Equal( new Version( 1, 0 ), settings.applicationVersion );
            Assert.True( settings.installEnabled );
            Assert.False( settings.installAutorun );
        }

        [Fact]
        public void UnknownElementIsSkippedAndAbsentElementKeepsDefault()
        {
            // The other element, with its attribute and child, must be passed over whole; since no
            // other elements are given, installEnabled stays true and dasa5Dir stays empty.
            USBBootSettings settings = Read( "<d5USBBoot><other a='1'><x/></other><application name='N' version='2.1'/></d5USBBoot>" );

            Assert.Equal( "N", settings.applicationName );
            Assert.Equal( new Version( 2, 1 ), settings.applicationVersion );
            Assert.True( settings.installEnabled );
            Assert.Equal( "", settings.dasa5Dir );
        }

        [Fact]
        public void KnownElementMissingAnAttributeThrows()
        {
            // ThrowsAny accepts any exception type, since only the failure matters here.
            Assert.ThrowsAny<Exception>( () => Read( "<d5USBBoot><install enabled='true'/></d5USBBoot>" ) );
        }

        [Fact]
        public void FindArgTellsInstallFromInstaller()
        {
            FileHelper fh = new FileHelper();

            // Array.IndexOf compares whole strings, so -install does not match -installer as a
            // prefix.
            Assert.False( fh.FindArg( "-install", new[] { "-installer" } ) );
            Assert.True( fh.FindArg( "-installer", new[] { "-installer" } ) );
        }
    }
}
