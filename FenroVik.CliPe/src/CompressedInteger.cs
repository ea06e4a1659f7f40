using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Decodes compressed integers used in metadata.
	/// </summary>
	public static class CompressedInteger
	{
		/// <summary>
		/// The first byte's high bits give the length: 0xxxxxxx means 1 byte, 10xxxxxx means 2 and
		/// 110xxxxx means 4. Any other pattern throws.
		/// </summary>
		public static int GetBytesCount(byte firstByte)
		{
			if((firstByte & 128) == 0)
				return 1;

			if((firstByte & 192) == 128)
				return 2;

			if((firstByte & 224) == 192)
				return 4;

			throw new InvalidCompressedIntegerException();
		}

		/// <summary>
		/// The array length must match the length its first byte announces. Bytes are big-endian: {
		/// 0x80, 0x80 } gives 0x80.
		/// </summary>
		public static int DecompressUnsigned(byte[] data)
		{
			if(data == null)
				throw new ArgumentNullException("data");
			if(data.Length == 0)
				throw new InvalidCompressedIntegerException();

			if((data[0] & 128) == 0 && data.Length == 1)
			{
				return data[0];
			}

			if((data[0] & 192) == 128 && data.Length == 2)
			{
				return ((data[0] & 63) << 8) | data[1];
			}

			if((data[0] & 224) == 192 && data.Length == 4)
			{
				// The top byte is masked to 5 bits, so the result is at most 0x1FFFFFFF and never
				// negative.
				return ((data[0] & 31) << 24) | (data[1] << 16) | (data[2] << 8) | (data[3] & 255);
			}

			throw new InvalidCompressedIntegerException();
		}

		/// <summary>
		/// Bit 0 of the unsigned value is the sign, and the rest, shifted down by one, is extended
		/// from the encoded width of 7, 14 or 29 bits. { 0x06 } gives 3 and { 0x7B } gives -3.
		/// </summary>
		public static int DecompressSigned(byte[] data)
		{
			int value = DecompressUnsigned(data);
			int width = (data.Length == 1) ? 7 : (data.Length == 2) ? 14 : 29;
			int sign = (value & 1) == 0 ? 0 : -(1 << (width - 1));
			int magnitude = value >> 1;

			return sign | magnitude;
		}
	}
}
