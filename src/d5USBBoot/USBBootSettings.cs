/*
 * Holds the boot tool's configuration, with defaults set on the fields, and ReadSettings
 * overwrites them from an XML stream. The reader expects a d5USBBoot root whose child elements
 * carry their values in attributes. Each known element sets its fields and every other element is
 * skipped, so elements may come in any order or be absent. A missing version attribute makes the
 * Version constructor throw, and the fields already read keep their new values.
 */
using System;
using System.IO;

namespace d5USBBoot
{
    class USBBootSettings
    {
        public string dasa5Dir = "";
        public string d5InstallerFileName = "";
        /// <summary>
        /// Stays null unless a d5Installer element is read.
        /// </summary>
        public Version d5InstallerVersion;
        public string applicationName = "";
        /// <summary>
        /// Stays null unless an application element is read, and MainForm shows it in the window
        /// title.
        /// </summary>
        public Version applicationVersion;
        public bool installEnabled = true;
        public bool installAutorun = false;
        public bool deleteEnabled = true;
        public bool deleteAutorun = false;

        public void ReadSettings( Stream file )
        {
            using ( System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader( file ) )
            {
                // Drops whitespace-only text between elements, so the loop meets only child
                // elements and the closing tag.
                reader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
                reader.MoveToContent();

                // Throws unless the root is named d5USBBoot, and then leaves the reader on the
                // root's first child.
                reader.ReadStartElement( "d5USBBoot" );

                // Loops until the root's end tag. Every branch calls Skip, which moves past the
                // current child and all of its nested content, so each child is visited once.
                while ( reader.NodeType != System.Xml.XmlNodeType.EndElement )
                {
                    switch ( reader.Name )
                    {
                        case "files":
                            dasa5Dir = reader.GetAttribute( "dasa5Dir" );
                            reader.Skip();
                            break;
                        case "d5Installer":
                            d5InstallerFileName = reader.GetAttribute( "fileName" );
                            d5InstallerVersion = new Version( reader.GetAttribute( "version" ) );
                            reader.Skip();
                            break;
                        case "application":
                            applicationName = reader.GetAttribute( "name" );
                            applicationVersion = new Version( reader.GetAttribute( "version" ) );
                            reader.Skip();
                            break;
                        case "install":
                            // XmlConvert accepts only true, false, 1 or 0 as boolean text.
                            installEnabled = System.Xml.XmlConvert.ToBoolean( reader.GetAttribute( "enabled" ) );
                            installAutorun = System.Xml.XmlConvert.ToBoolean( reader.GetAttribute( "autorun" ) );
                            reader.Skip();
                            break;
                        case "delete":
                            deleteEnabled = System.Xml.XmlConvert.ToBoolean( reader.GetAttribute( "enabled" ) );
                            deleteAutorun = System.Xml.XmlConvert.ToBoolean( reader.GetAttribute( "autorun" ) );
                            reader.Skip();
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                }

                // Consumes the root end tag and throws if the reader is not positioned on it.
                reader.ReadEndElement();

            }
        }
    }
}
