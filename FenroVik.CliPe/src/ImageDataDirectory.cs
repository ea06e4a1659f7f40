/*
 * Describes one data directory entry as two Int32Field values, VirtualAddress then Size. It also
 * keeps a shared table of display names for directory entries.
 */
namespace FenroVik.CliPe
{
    public class ImageDataDirectory : FileStructure
    {
        /// <summary>
        /// Holds 16 names, one per entry position: position 0 is "Export Directory", 14 is "CLI
        /// Header" and 15 is "Reserved".
        /// </summary>
        public readonly static string[] EntryNames = new string[]
        {
            "Export Directory",
            "Import Directory",
            "Resource Directory",
            "Exception Directory",
            "Security Directory",
            "Base Relocation Table",
            "Debug Directory",
            "Architecture Specific Data",
            "Global Ptr",
            "TLS Directory",
            "Load Configuration Directory",
            "Bound Import",
            "Import Address Table",
            "Delay Import Descriptor",
            "CLI Header",
            "Reserved",
        };


        public Int32Field VirtualAddress { get { return (Int32Field)this["VirtualAddress"]; } }
        public Int32Field Size           { get { return (Int32Field)this["Size"];           } }


        protected override void OnRegisterFields()
        {
            AddField("VirtualAddress", new Int32Field());
            AddField("Size",           new Int32Field());
        }
    }
}
