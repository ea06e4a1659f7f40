using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes the element types a row of metadata 'Constant' table can hold.
	/// </summary>
	public enum ElementType : byte
	{
		Boolean = 0x02,
		Char = 0x03,
		I1 = 0x04,
		U1 = 0x05,
		I2 = 0x06,
		U2 = 0x07,
		I4 = 0x08,
		U4 = 0x09,
		I8 = 0x0A,
		U8 = 0x0B,
		R4 = 0x0C,
		R8 = 0x0D,
		String = 0x0E,
		/// <summary>
		/// A null reference constant.
		/// </summary>
		Class = 0x12,
	}
}
