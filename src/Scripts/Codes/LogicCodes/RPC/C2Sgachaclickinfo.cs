/*
 * Encodes and decodes a message with one optional unsigned integer sent as field 100, so its tag
 * takes two bytes.
 */
namespace TALNEVEX
{
	public sealed class gachaclickinfo : Onemore.Protobuf.IMessage
	{
		private uint __click_type;
		private bool __click_typeSpecified;
		public uint click_type
		{
			get { return __click_type; }
			set { __click_type = value; __click_typeSpecified = true; }
		}
		public bool click_typeSpecified
		{
			get { return __click_typeSpecified; }
			set { __click_typeSpecified = value; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (click_typeSpecified)
			{
				_output.WriteTag(100, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__click_type);
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}
		
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var _length = _input.ReadLength();
			var _p = _input.Position + _length;
			while (_input.Position < _p)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
			case 100:
				{
					click_type = _input.ReadUInt32();
					break;
				}
			default:
				{
					// Fields other than 100 are skipped by wire type and leave click_type unset.
					_input.SkipField(_wire_type);
					break;
				}
			}
		}
		
		private int _size;		
		public int GetSize()
		{
			return _size;
		}
		
		public int CalculateSize()
		{
			_size = 0;
			if (click_typeSpecified)
			{
				// Two tag bytes plus the varint: click_type = 2 gives 2 + 1 = 3 bytes, and 128
				// gives 2 + 2 = 4.
				_size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__click_type);
			}
			return _size;
		}
	}
}
