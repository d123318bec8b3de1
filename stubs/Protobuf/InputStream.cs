// Stand-in for the protobuf runtime (Onemore.Protobuf): reads the wire format from a stream.
// ReadTag answers 0 at the end of the input; a field cut short throws InvalidDataException.
using System;
using System.IO;
using System.Text;

namespace Onemore.Protobuf
{
	public sealed class InputStream
	{
		private readonly Stream _stream;

		private long _position;

		public InputStream(Stream stream)
		{
			_stream = stream;
		}

		public long Position
		{
			get { return _position; }
		}

		public uint ReadTag()
		{
			int first = _stream.ReadByte();
			if (first < 0)
			{
				return 0;
			}
			_position++;
			uint tag = (uint)ReadRawVarint64(first);
			if (WireFormat.GetTagFieldNumber(tag) == 0)
			{
				throw new InvalidDataException("protobuf: field number 0 in tag");
			}
			return tag;
		}

		public uint ReadUInt32()
		{
			return (uint)ReadRawVarint64(ReadRawByte());
		}

		public ulong ReadUInt64()
		{
			return ReadRawVarint64(ReadRawByte());
		}

		public int ReadInt32()
		{
			return (int)ReadRawVarint64(ReadRawByte());
		}

		public long ReadInt64()
		{
			return (long)ReadRawVarint64(ReadRawByte());
		}

		public int ReadEnum()
		{
			return ReadInt32();
		}

		public bool ReadBool()
		{
			return ReadRawVarint64(ReadRawByte()) != 0;
		}

		public float ReadFloat()
		{
			return BitConverter.UInt32BitsToSingle((uint)ReadRawLittleEndian(4));
		}

		public double ReadDouble()
		{
			return BitConverter.UInt64BitsToDouble(ReadRawLittleEndian(8));
		}

		public string ReadString()
		{
			return Encoding.UTF8.GetString(ReadRawBytes(ReadLength()));
		}

		public int ReadLength()
		{
			ulong length = ReadRawVarint64(ReadRawByte());
			if (length > int.MaxValue)
			{
				throw new InvalidDataException("protobuf: negative or oversized length");
			}
			return (int)length;
		}

		public void SkipField(WireFormat.WireType wireType)
		{
			switch (wireType)
			{
				case WireFormat.WireType.Variant:
					ReadRawVarint64(ReadRawByte());
					break;
				case WireFormat.WireType.Fixed64:
					ReadRawBytes(8);
					break;
				case WireFormat.WireType.LengthDelimited:
					ReadRawBytes(ReadLength());
					break;
				case WireFormat.WireType.Fixed32:
					ReadRawBytes(4);
					break;
				case WireFormat.WireType.StartGroup:
					SkipGroup();
					break;
				default:
					throw new InvalidDataException("protobuf: wire type " + wireType + " can't be skipped");
			}
		}

		private void SkipGroup()
		{
			while (true)
			{
				uint tag = ReadTag();
				if (tag == 0)
				{
					throw new InvalidDataException("protobuf: group not ended");
				}
				WireFormat.WireType wireType = WireFormat.GetTagWireType(tag);
				if (wireType == WireFormat.WireType.EndGroup)
				{
					return;
				}
				SkipField(wireType);
			}
		}

		private int ReadRawByte()
		{
			int b = _stream.ReadByte();
			if (b < 0)
			{
				throw new InvalidDataException("protobuf: input ended inside a field");
			}
			_position++;
			return b;
		}

		private ulong ReadRawVarint64(int first)
		{
			ulong result = (ulong)(first & 0x7F);
			int shift = 7;
			int b = first;
			while ((b & 0x80) != 0)
			{
				if (shift >= 70)
				{
					throw new InvalidDataException("protobuf: malformed varint");
				}
				b = ReadRawByte();
				if (shift < 64)
				{
					result |= (ulong)(b & 0x7F) << shift;
				}
				shift += 7;
			}
			return result;
		}

		private ulong ReadRawLittleEndian(int count)
		{
			byte[] bytes = ReadRawBytes(count);
			ulong result = 0;
			for (int i = 0; i < count; i++)
			{
				result |= (ulong)bytes[i] << (8 * i);
			}
			return result;
		}

		private byte[] ReadRawBytes(int count)
		{
			byte[] bytes = new byte[count];
			int read = 0;
			while (read < count)
			{
				int n = _stream.Read(bytes, read, count - read);
				if (n <= 0)
				{
					throw new InvalidDataException("protobuf: input ended inside a field");
				}
				read += n;
			}
			_position += count;
			return bytes;
		}
	}
}
