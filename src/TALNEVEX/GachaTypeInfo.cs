/*
 * Wire message with two optional unsigned fields, 1 and 2, each marked present by its setter.
 * CalculateSize adds a tag byte and a varint per present field and caches the total, and WriteTo
 * writes the same fields in number order. Parsing from a whole stream or a length-prefixed nested
 * block fills them through ReadOneField, which skips other numbers.
 */
namespace TALNEVEX
{
	public sealed class GachaTypeInfo : Onemore.Protobuf.IMessage
	{
		private uint __type;
		private bool __typeSpecified;
		private uint __last_start_cd_time;
		private bool __last_start_cd_timeSpecified;
		/// <summary>
		/// Cached total from CalculateSize; GetSize returns it without recounting.
		/// </summary>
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

		public uint last_start_cd_time
		{
			get
			{
				return __last_start_cd_time;
			}
			set
			{
				__last_start_cd_time = value;
				__last_start_cd_timeSpecified = true;
			}
		}

		public bool last_start_cd_timeSpecified
		{
			get
			{
				return __last_start_cd_timeSpecified;
			}
			set
			{
				__last_start_cd_timeSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// A message with nothing set still sizes to 0, so it recounts on every WriteTo.
				CalculateSize();
			}

			if (typeSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__type);
			}

			if (last_start_cd_timeSpecified)
			{
				// Tag 16 is field 2 with the varint wire type (2 × 8 + 0).
				_output.WriteTag(16u);
				_output.WriteUInt32(__last_start_cd_time);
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
					// A repeated field 2 overwrites the earlier value.
					last_start_cd_time = _input.ReadUInt32();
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

		public int CalculateSize()
		{
			_size = 0;

			if (typeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
			}

			if (last_start_cd_timeSpecified)
			{
				// Example: type 1 and last_start_cd_time 300000000 give (1 + 1) + (1 + 5) = 8
				// bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__last_start_cd_time);
			}

			return _size;
		}
	}
}
