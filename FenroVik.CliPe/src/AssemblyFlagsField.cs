using System;
using System.Text;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int32-based <see cref="IField"/> that contains a flags for <see cref="AssemblyRefTableItem"/>.
	/// </summary>
	public class AssemblyFlagsField : Int32Field, ITypedField<AssemblyFlags>, IField, IFileContent
	{
		public new AssemblyFlags Value
		{
			get
			{
				return (AssemblyFlags)base.Value;
			}
		}

		/// <summary>
		/// The first line lists the set flags and the second line names the processor architecture.
		/// </summary>
		public override string ToString()
		{
			StringBuilder r = new StringBuilder();
			r.Append("Flags: ");

			// Each test checks a single bit, so several names can appear together.
			if((Value & AssemblyFlags.PublicKey) != 0)
				r.Append("PublicKey ");

			if((Value & AssemblyFlags.EnableJITcompileTracking) != 0)
				r.Append("EnableJITcompileTracking ");

			if((Value & AssemblyFlags.DisableJITcompileOptimizer) != 0)
				r.Append("DisableJITcompileOptimizer ");

			if((Value & AssemblyFlags.Retargetable) != 0)
				r.Append("Retargetable ");

			r.AppendLine();
			r.Append("Processor Architecture: ");

			// The full mask 0xF0 also keeps the Specified bit 0x80. Alone it names itself; set
			// alongside an architecture value it is dropped, so that value is named.
			AssemblyFlags architecture = Value & AssemblyFlags.ProcessorArchitectureFullMask;
			if(architecture != AssemblyFlags.ProcessorArchitectureSpecified)
				architecture &= AssemblyFlags.ProcessorArchitectureMask;
			switch(architecture)
			{
				case AssemblyFlags.ProcessorArchitectureNone:
					r.Append("ProcessorArchitectureNone");
					break;
				case AssemblyFlags.ProcessorArchitectureMsil:
					r.Append("ProcessorArchitectureMsil");
					break;
				case AssemblyFlags.ProcessorArchitectureX86:
					r.Append("ProcessorArchitectureX86");
					break;
				case AssemblyFlags.ProcessorArchitectureIA64:
					r.Append("ProcessorArchitectureIA64");
					break;
				case AssemblyFlags.ProcessorArchitectureAMD64:
					r.Append("ProcessorArchitectureAMD64");
					break;
				case AssemblyFlags.ProcessorArchitectureSpecified:
					r.Append("ProcessorArchitectureSpecified");
					break;
			}

			return r.ToString();
		}
	}
}
