using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Provides file characteristics bit flags.
	/// </summary>
	[Flags]
	public enum ImageFileCharacteristics : short
	{
		/// <summary>
		/// The enum is 16-bit signed, so bit 0x8000 is written as -32768 in BytesReversedHigh.
		/// </summary>
		RelocationsStripped = 0x0001,	// File does not contain base relocations and must be loaded at its preferred base
		ExecutableImage = 0x0002,
		LineNumbersStripped = 0x0004,	// File does not contain COFF line numbers
		LocalSymbolsStripped = 0x0008,	// File does not contain COFF symbol table
		AggresiveWorkingSetTrim = 0x0010,
		LargeAddressAware = 0x0020,
		BytesReversedLow = 0x0080,	// Obsolete (PDP-11)
		Is32BitMachine = 0x0100,	// Machine is based on a 32-bit-word architecture
		DebugStripped = 0x0200,	// Obsolete
		RemovableRunFromSwap = 0x0400,	// If image is on removable media, copy and run from the swap file
		NetRunFromSwap = 0x0800,	// If image is on Net, copy and run from the swap file
		System = 0x1000,	// System file, used by kernel-mode code
		Dll = 0x2000,	// Image is a DLL file
		UpSystemOnly = 0x4000,	// File should only be run on a UP machine
		/// <summary>
		/// 0x8000 does not fit in a signed short, so it is written in its negative form.
		/// </summary>
		BytesReversedHigh = -32768	// Obsolete (PDP-11)
	}
}
