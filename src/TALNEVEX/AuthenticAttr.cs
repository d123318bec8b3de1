/*
 * Wire message with four optional unsigned fields numbered 1 to 4, each paired with a flag that
 * its setter raises. CalculateSize counts only the fields whose flag is set, and WriteTo writes
 * only those fields. Parsing goes through ReadOneField, which routes by field number and skips any
 * other field. It is fed either by a whole stream (ReadFrom) or by a length-prefixed nested block
 * (InternalReadFrom).
 */
namespace TALNEVEX
{
	public sealed class AuthenticAttr : Onemore.Protobuf.IMessage
	{
		private uint __type;
		private bool __typeSpecified;
		private uint __num1;
		private bool __num1Specified;
		private uint __num2;
		private bool __num2Specified;
		private uint __quality;
		/// <summary>
		/// Clearing a flag through its public property drops that field from size and output while
		/// keeping the stored value.
		/// </summary>
		private bool __qualitySpecified;
		private int _size;

		public uint type
		{
			get
			{
				return __type;
			}
			set
			{
				__type = value;
				__typeSpecified = true;
			}
		}

		public bool typeSpecified
		{
			get
			{
				return __typeSpecified;
			}
			set
			{
				__typeSpecified = value;
			}
		}

		public uint num1
		{
			get
			{
				return __num1;
			}
			set
			{
				__num1 = value;
				__num1Specified = true;
			}
		}

		public bool num1Specified
		{
			get
			{
				return __num1Specified;
			}
			set
			{
				__num1Specified = value;
			}
		}

		public uint num2
		{
			get
			{
				return __num2;
			}
			set
			{
				__num2 = value;
				__num2Specified = true;
			}
		}

		public bool num2Specified
		{
			get
			{
				return __num2Specified;
			}
			set
			{
				__num2Specified = value;
			}
		}

		public uint quality
		{
			get
			{
				return __quality;
			}
			set
			{
				__quality = value;
				__qualitySpecified = true;
			}
		}

		public bool qualitySpecified
		{
			get
			{
				return __qualitySpecified;
			}
			set
			{
				__qualitySpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// Size is computed only when none is cached, so after changing fields on an
				// already sized message CalculateSize must be called again for GetSize to match.
				CalculateSize();
			}

			if (typeSpecified)
			{
				// Tags 8, 16, 24 and 32 are field numbers 1 to 4 times eight, with wire type 0.
				_output.WriteTag(8u);
				_output.WriteUInt32(__type);
			}

			if (num1Specified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__num1);
			}

			if (num2Specified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__num2);
			}

			if (qualitySpecified)
			{
				_output.WriteTag(32u);
				_output.WriteUInt32(__quality);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
			while ((tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit)
			{
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber)
			{
				case 1:
					type = _input.ReadUInt32();
					break;
				case 2:
					num1 = _input.ReadUInt32();
					break;
				case 3:
					num2 = _input.ReadUInt32();
					break;
				case 4:
					quality = _input.ReadUInt32();
					break;
				default:
					// Skipping by wire type lets the reader step over fields it has no case for
					// without losing its place in the stream.
					_input.SkipField(wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		public int CalculateSize()
		{
			_size = 0;

			if (typeSpecified)
			{
				// Each field costs one tag byte plus its varint, e.g. type 5 and quality 200 give
				// 2 + 3 = 5 bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
			}

			if (num1Specified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__num1);
			}

			if (num2Specified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__num2);
			}

			if (qualitySpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__quality);
			}

			return _size;
		}
	}
}
