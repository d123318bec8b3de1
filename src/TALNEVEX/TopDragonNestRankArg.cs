/*
 * Carries a request with two optional numeric fields, type and timestamp, encoded as protobuf
 * fields 1 and 2. Setting either property also marks it as specified. Only specified fields are
 * sized and written, so a field explicitly set to zero is still sent. WriteTo fills the size cache
 * through CalculateSize when that cache is zero. ReadFrom consumes a whole stream, while
 * InternalReadFrom reads one length-prefixed copy nested in another message, and unknown field
 * numbers are skipped.
 */
namespace TALNEVEX
{
	public sealed class TopDragonNestRankArg : Onemore.Protobuf.IMessage
	{
		private int __type;
		private bool __typeSpecified;
		private uint __timestamp;
		private bool __timestampSpecified;
		private int _size;

		public int type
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

		public uint timestamp
		{
			get
			{
				return __timestamp;
			}
			set
			{
				__timestamp = value;
				__timestampSpecified = true;
			}
		}

		public bool timestampSpecified
		{
			get
			{
				return __timestampSpecified;
			}
			set
			{
				__timestampSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (typeSpecified)
			{
				// Tag 8 is field 1 with the varint wire type (1 << 3 | 0); the 16 below is field 2
				// with the same wire type.
				_output.WriteTag(8u);
				_output.WriteInt32(__type);
			}

			if (timestampSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__timestamp);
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
					type = _input.ReadInt32();
					break;
				case 2:
					timestamp = _input.ReadUInt32();
					break;
				default:
					_input.SkipField(wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// Each specified field adds one tag byte plus its value's encoded size, so type = 3 alone
		/// gives 1 + 1 = 2.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;

			if (typeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeInt32Size(__type);
			}

			if (timestampSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__timestamp);
			}

			return _size;
		}
	}
}
