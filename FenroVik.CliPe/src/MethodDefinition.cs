using System.Collections.Generic;
using System.IO;

namespace FenroVik.CliPe
{
    /// <summary>
    /// A method body: header, IL code, then any extra data sections.
    /// </summary>
    public class MethodDefinition
    {
        #region Properties
        public MethodHeader         MethodHeader { get; private set; }
        public MethodIL             MethodIL     { get; private set; }
        public MethodDataSection[]  DataSections { get; private set; }
        #endregion


        public void Read(BinaryReader reader)
        {
            // Read the format type in advance to determine the structure to use
            MethodFlags flags = (MethodFlags)reader.ReadByte();
            // Step back so the header reads its first byte again.
            reader.BaseStream.Position -= 1;

            switch (flags & MethodFlags.FormatMask)
            {
                case MethodFlags.TinyFormat :
                    MethodHeader = new MethodTinyHeader();
                    break;

                case MethodFlags.FatFormat :
                    MethodHeader = new MethodFatHeader();
                    break;

                default :
                    throw new InvalidMethodHeaderFormatException();
            }

            MethodHeader.Read(reader);
            MethodIL = new MethodIL(MethodHeader);
            MethodIL.Read(reader);

            // From a strictly file structure standpoint, this should be part
            // of the MethodIL class, but it doesn't make thing easier
            // to have it there
            DataSections = null;

            // Sections are present only when the header says more follow; otherwise DataSections
            // stays null rather than empty.
            if ((MethodHeader.Flags & MethodFlags.MoreSects) != 0)
            {
                List<MethodDataSection> sections = new List<MethodDataSection>();
                MethodDataSection current = null;

                do
                {
                    current = new MethodDataSection();
                    current.Read(reader);
                    sections.Add(current);
                }
                while (current != null && current.SectionHeader.IsMoreSections);

                DataSections = sections.ToArray();
            }
        }
    }
}
