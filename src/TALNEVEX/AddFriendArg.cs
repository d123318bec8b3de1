/*
 * Wire message holding one optional 64-bit id as field 1, which its setter marks present; only a
 * present field is sized and written. ReadFrom parses a whole stream and InternalReadFrom a
 * length-prefixed copy nested in another message, and both hand each tag to ReadOneField, which
 * skips unknown fields.
 */
namespace TALNEVEX
{
	public sealed class AddFriendArg : Onemore.Protobuf.IMessage
	{
		private ulong __friendroleid;
		private bool __friendroleidSpecified;
		/// <summary>
		/// Cached byte count from the last CalculateSize; WriteTo recomputes it only while it is 0.
		/// </summary>
		private int _size;

		public ulong friendroleid
		{
			get
			{
				return __friendroleid;
			}
			set
			{
				__friendroleid = value;
				__friendroleidSpecified = true;
			}
		}

		public bool friendroleidSpecified
		{
			get
			{
				return __friendroleidSpecified;
			}
			set
			{
				__friendroleidSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (friendroleidSpecified)
			{
				// Tag 8 is field 1 shifted left by three, with wire type 0 (varint).
				_output.WriteTag(8u);
				_output.WriteUInt64(__friendroleid);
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
					friendroleid = _input.ReadUInt64();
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

			if (friendroleidSpecified)
			{
				// One tag byte plus the varint, e.g. id 300 needs a two-byte varint, so the total
				// is 3.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__friendroleid);
			}

			return _size;
		}
	}
}
