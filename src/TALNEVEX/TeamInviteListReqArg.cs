/*
 * Encodes a request with one optional signed 32-bit field, expid, as a varint under field 1;
 * setting it marks it for output, and a request with nothing set encodes to zero bytes.
 */
namespace TALNEVEX
{
	public sealed class TeamInviteListReqArg : Onemore.Protobuf.IMessage
	{
		private int __expid;
		private bool __expidSpecified;
		private int _size;

		public int expid
		{
			get
			{
				return __expid;
			}
			set
			{
				__expid = value;
				__expidSpecified = true;
			}
		}

		public bool expidSpecified
		{
			get
			{
				return __expidSpecified;
			}
			set
			{
				__expidSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// With nothing set the size stays 0, so this recalculation runs on every write.
				CalculateSize();
			}

			if (expidSpecified)
			{
				// Tag 8 is field 1 with wire type 0, varint.
				_output.WriteTag(8u);
				_output.WriteInt32(__expid);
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
					// A later copy of field 1 replaces an earlier one.
					expid = _input.ReadInt32();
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

			if (expidSpecified)
			{
				// An expid of 5 needs one varint byte, so the field adds 1 + 1 = 2.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeInt32Size(__expid);
			}

			return _size;
		}
	}
}
