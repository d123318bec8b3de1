/*
 * Describes an item in three optional fields: itemID (field 1) and itemCount (field 2) as unsigned
 * varints, and isbind (field 3) as a varint boolean. Each field has a presence flag raised by its
 * setter, and only flagged fields are sized and written, in field order. GetSize returns the
 * length cached by CalculateSize, which WriteTo runs only when the cache is 0. Reading goes
 * through ReadOneField, from ReadFrom or, for an embedded copy, from InternalReadFrom.
 */
namespace TALNEVEX
{
	public sealed class ItemBrief : Onemore.Protobuf.IMessage
	{
		private uint __itemID;
		private bool __itemIDSpecified;
		private uint __itemCount;
		private bool __itemCountSpecified;
		private bool __isbind;
		private bool __isbindSpecified;
		private int _size;

		public uint itemID
		{
			get
			{
				return __itemID;
			}
			set
			{
				__itemID = value;
				__itemIDSpecified = true;
			}
		}

		public bool itemIDSpecified
		{
			get
			{
				return __itemIDSpecified;
			}
			set
			{
				__itemIDSpecified = value;
			}
		}

		public uint itemCount
		{
			get
			{
				return __itemCount;
			}
			set
			{
				__itemCount = value;
				__itemCountSpecified = true;
			}
		}

		public bool itemCountSpecified
		{
			get
			{
				return __itemCountSpecified;
			}
			set
			{
				__itemCountSpecified = value;
			}
		}

		public bool isbind
		{
			get
			{
				return __isbind;
			}
			set
			{
				__isbind = value;
				// Even isbind = false marks the field present, so false is sent explicitly.
				__isbindSpecified = true;
			}
		}

		public bool isbindSpecified
		{
			get
			{
				return __isbindSpecified;
			}
			set
			{
				__isbindSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (itemIDSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__itemID);
			}

			if (itemCountSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__itemCount);
			}

			if (isbindSpecified)
			{
				// Tag 24 is field 3 with wire type 0; the bool is written as a varint.
				_output.WriteTag(24u);
				_output.WriteBool(__isbind);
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
					itemID = _input.ReadUInt32();
					break;
				case 2:
					itemCount = _input.ReadUInt32();
					break;
				case 3:
					isbind = _input.ReadBool();
					break;
				default:
					// Unknown field numbers are skipped by wire type rather than rejected.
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

			if (itemIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemID);
			}

			if (itemCountSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemCount);
			}

			if (isbindSpecified)
			{
				// Worked total: itemID 5, itemCount 200 and isbind true give 2 + 3 + 2 = 7 bytes,
				// since 200 needs a two-byte varint.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isbind);
			}

			return _size;
		}
	}
}
