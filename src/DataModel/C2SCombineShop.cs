/*
 * Encodes and decodes, in protobuf wire format, a message with two optional unsigned integers
 * (fields 1 and 2) and an optional string (field 3). Setting an integer marks it present, and the
 * string counts as present whenever it is non-null. Only present fields are written and counted by
 * CalculateSize. CalculateSize caches its total in _size, which GetSize returns and which a
 * containing message uses as this message's length prefix.
 */
namespace TALNEVEX
{
	public sealed class CombineShopRequestArg : Onemore.Protobuf.IMessage
	{
		private uint __request;
		private bool __requestSpecified;
		public uint request
		{
			get { return __request; }
			set { __request = value; __requestSpecified = true; }
		}
		public bool requestSpecified
		{
			get { return __requestSpecified; }
			set { __requestSpecified = value; }
		}
		private uint __param;
		private bool __paramSpecified;
		public uint param
		{
			get { return __param; }
			set { __param = value; __paramSpecified = true; }
		}
		public bool paramSpecified
		{
			get { return __paramSpecified; }
			set { __paramSpecified = value; }
		}
		private string __paramlist;
		public string paramlist
		{
			// Null marks the field absent, yet the getter returns an empty string, so only
			// paramlistSpecified tells an unset string from a set empty one, which is still
			// written.
			get { return __paramlist ?? ""; }
			set { __paramlist = value; }
		}
		public bool paramlistSpecified
		{
			get { return __paramlist != null; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// Size is recomputed only while the cache is zero, so a size from an earlier
			// CalculateSize is kept even if fields changed since.
			if (_size == 0)
			{
				CalculateSize();
			}
			if (requestSpecified)
			{
				_output.WriteTag(1, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__request);
			}
			if (paramSpecified)
			{
				_output.WriteTag(2, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__param);
			}
			if (paramlistSpecified)
			{
				_output.WriteTag(3, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
				_output.WriteString(__paramlist);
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
			case 1:
				{
					request = _input.ReadUInt32();
					break;
				}
			case 2:
				{
					param = _input.ReadUInt32();
					break;
				}
			case 3:
				{
					paramlist = _input.ReadString();
					break;
				}
			default:
				{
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
			if (requestSpecified)
			{
				// One tag byte, since field 1 with wire type 0 gives tag value 8, below 128, plus
				// the varint; request = 300 adds 1 + 2 = 3 bytes.
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__request);
			}
			if (paramSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__param);
			}
			if (paramlistSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__paramlist);
			}
			return _size;
		}
	}
}
