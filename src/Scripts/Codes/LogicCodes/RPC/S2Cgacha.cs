/*
 * Encodes and decodes a message with an optional GachaQueryType enum (field 100) and an optional
 * unsigned type (field 101); both field numbers need two-byte tags.
 */
namespace TALNEVEX
{
	public sealed class GachaArg : Onemore.Protobuf.IMessage
	{
		private GachaQueryType __query_type;
		private bool __query_typeSpecified;
		public GachaQueryType query_type
		{
			get { return __query_type; }
			set { __query_type = value; __query_typeSpecified = true; }
		}
		public bool query_typeSpecified
		{
			get { return __query_typeSpecified; }
			set { __query_typeSpecified = value; }
		}
		private uint __type;
		private bool __typeSpecified;
		public uint type
		{
			get { return __type; }
			set { __type = value; __typeSpecified = true; }
		}
		public bool typeSpecified
		{
			get { return __typeSpecified; }
			set { __typeSpecified = value; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (query_typeSpecified)
			{
				_output.WriteTag(100, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				// The enum goes on the wire as its int value in a varint.
				_output.WriteEnum((int)__query_type);
			}
			if (typeSpecified)
			{
				_output.WriteTag(101, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__type);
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
					// Any integer read is cast to GachaQueryType and marks query_type present,
					// even if it names no member.
					query_type = (GachaQueryType)_input.ReadEnum();
					break;
				}
			case 101:
				{
					type = _input.ReadUInt32();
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
			if (query_typeSpecified)
			{
				_size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__query_type);
			}
			if (typeSpecified)
			{
				// Two tag bytes, since field 101 with wire type 0 gives 808, plus the varint: type
				// = 7 adds 2 + 1 = 3 bytes.
				_size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
			}
			return _size;
		}
	}
}
