using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible assembly reference flags for metadata 'AssemblyRef' table.
	/// </summary>
	[Flags]
	public enum AssemblyFlags : int
	{
		PublicKey = 0x0001,
		EnableJITcompileTracking = 0x8000,
		DisableJITcompileOptimizer = 0x4000,
		Retargetable = 0x0100,
		ProcessorArchitectureMask = 0x0070,
		/// <summary>
		/// FullMask also covers the Specified bit 0x80, while Mask covers only the architecture
		/// value.
		/// </summary>
		ProcessorArchitectureFullMask = 0x00F0,
		ProcessorArchitectureNone = 0x0000,  // ProcessorArchitecture not specified
		ProcessorArchitectureMsil = 0x0010,  // MSIL ProcessorArchitecture
		ProcessorArchitectureX86 = 0x0020,  // X86 ProcessorArchitecture
		ProcessorArchitectureIA64 = 0x0030,  // IA64 ProcessorArchitecture
		ProcessorArchitectureAMD64 = 0x0040,  // AMD 64 ProcessorArchitecture
		ProcessorArchitectureSpecified = 0x0080,
	}
}
