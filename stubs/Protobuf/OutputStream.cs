// Stand-in for the protobuf runtime (Onemore.Protobuf): writes the wire format (varints,
// little-endian fixed widths, length prefixes, tags) to a stream, and computes sizes.
using System;
using System.IO;
using System.Text;

namespace Onemore.Protobuf
{
	public sealed class OutputStream
	{
		private readonly Stream _stream;

		public OutputStream(Stream stream)
		{
			_stream = stream;
		}

		public void WriteTag(uint tag)
		{
			WriteRawVarint32(tag);
		}

		public void WriteTag(int fieldNumber, WireFormat.WireType wireType)
		{
			WriteRawVarint32(WireFormat.MakeTag(fieldNumber, wireType));
		}

		public void WriteUInt32(uint value)
		{
			WriteRawVarint32(value);
		}

		public void WriteUInt64(ulong value)
		{
			WriteRawVarint64(value);
		}

		// Negative int32 values are sign-extended to ten bytes, as protobuf does.
		public void WriteInt32(int value)
		{
			WriteRawVarint64((ulong)(long)value);
		}

		public void WriteInt64(long value)
		{
			WriteRawVarint64((ulong)value);
		}

		public void WriteEnum(int value)
		{
			WriteInt32(value);
		}

		public void WriteBool(bool value)
		{
			_stream.WriteByte(value ? (byte)1 : (byte)0);
		}

		public void WriteFloat(float value)
		{
			WriteRawLittleEndian32(BitConverter.SingleToUInt32Bits(value));
		}

		public void WriteDouble(double value)
		{
			WriteRawLittleEndian64(BitConverter.DoubleToUInt64Bits(value));
		}

		public void WriteString(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			WriteLength(bytes.Length);
			_stream.Write(bytes, 0, bytes.Length);
		}

		public void WriteLength(int length)
		{
			WriteRawVarint32((uint)length);
		}

		public static int ComputeUInt32Size(uint value)
		{
			return ComputeRawVarint64Size(value);
		}

		public static int ComputeUInt64Size(ulong value)
		{
			return ComputeRawVarint64Size(value);
		}

		public static int ComputeInt32Size(int value)
		{
			return ComputeRawVarint64Size((ulong)(long)value);
		}

		public static int ComputeInt64Size(long value)
		{
			return ComputeRawVarint64Size((ulong)value);
		}

		public static int ComputeEnumSize(int value)
		{
			return ComputeInt32Size(value);
		}

		public static int ComputeBoolSize(bool value)
		{
			return 1;
		}

		public static int ComputeFloatSize(float value)
		{
			return 4;
		}

		public static int ComputeDoubleSize(double value)
		{
			return 8;
		}

		public static int ComputeStringSize(string value)
		{
			int byteCount = Encoding.UTF8.GetByteCount(value ?? string.Empty);
			return ComputeLengthSize(byteCount) + byteCount;
		}

		public static int ComputeLengthSize(int length)
		{
			return ComputeRawVarint64Size((uint)length);
		}

		private static int ComputeRawVarint64Size(ulong value)
		{
			int size = 1;
			while (value >= 0x80)
			{
				value >>= 7;
				size++;
			}
			return size;
		}

		private void WriteRawVarint32(uint value)
		{
			WriteRawVarint64(value);
		}

		private void WriteRawVarint64(ulong value)
		{
			while (value >= 0x80)
			{
				_stream.WriteByte((byte)(value | 0x80));
				value >>= 7;
			}
			_stream.WriteByte((byte)value);
		}

		private void WriteRawLittleEndian32(uint value)
		{
			for (int i = 0; i < 4; i++)
			{
				_stream.WriteByte((byte)(value >> (8 * i)));
			}
		}

		private void WriteRawLittleEndian64(ulong value)
		{
			for (int i = 0; i < 8; i++)
			{
				_stream.WriteByte((byte)(value >> (8 * i)));
			}
		}
	}
}
