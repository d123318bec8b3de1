/*
 * Carries a reply made of an ErrorCode in field 1 and an optional nested RankList in field 2. The
 * ret setter marks it as specified, while ranklist counts as present whenever it is not null.
 * CalculateSize caches the total and GetSize reads it back. ReadFrom consumes a whole stream,
 * InternalReadFrom reads a length-prefixed nested copy, and unknown fields are skipped.
 */
namespace TALNEVEX
{
	public sealed class TopDragonNestRankRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __ret;
		private bool __retSpecified;
		private RankList __ranklist;
		private int _size;

		public ErrorCode ret
		{
			get
			{
				return __ret;
			}
			set
			{
				__ret = value;
				__retSpecified = true;
			}
		}

		public bool retSpecified
		{
			get
			{
				return __retSpecified;
			}
			set
			{
				__retSpecified = value;
			}
		}

		public RankList ranklist
		{
			get
			{
				return __ranklist;
			}
			set
			{
				__ranklist = value;
			}
		}

		public bool ranklistSpecified
		{
			get
			{
				return __ranklist != null;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (retSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)__ret);
			}

			if (ranklistSpecified)
			{
				_output.WriteTag(18u);
				// The length prefix comes from the RankList's cached size, which this reply's
				// CalculateSize refreshes when it runs.
				_output.WriteLength(__ranklist.GetSize());
				__ranklist.WriteTo(_output);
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
					ret = (ErrorCode)_input.ReadEnum();
					break;
				case 2:
					// A repeated field 2 is merged into the existing RankList rather than
					// replacing it.
					if (__ranklist == null)
					{
						__ranklist = new RankList();
					}
					__ranklist.InternalReadFrom(_input);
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

			if (retSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__ret);
			}

			if (ranklistSpecified)
			{
				int size = __ranklist.CalculateSize();
				// The field costs a tag byte, then a length prefix, then the body, so a 10-byte
				// list adds 1 + 1 + 10 = 12.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			return _size;
		}
	}
}
