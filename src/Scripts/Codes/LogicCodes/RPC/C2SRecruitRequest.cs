/*
 * Encodes and decodes a message of three optional unsigned integers (fields 1, 3 and 4) and an
 * optional string (field 2). The integer setters mark their fields present, and the string is
 * present while non-null. WriteTo, CalculateSize and ReadOneField all use these checks; WriteTo
 * writes fields in number order, and CalculateSize caches the byte total in _size.
 */
namespace TALNEVEX
{
	public sealed class RecruitRequestArg : Onemore.Protobuf.IMessage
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
			// Setting this to false drops request from output and size without clearing its value;
			// setting it true sends whatever __request holds, which is zero by default.
			set { __requestSpecified = value; }
		}
		private string __recruitcode;
		public string recruitcode
		{
			// Returns an empty string when unset; assigning null through the setter marks the
			// field absent again.
			get { return __recruitcode ?? ""; }
			set { __recruitcode = value; }
		}
		public bool recruitcodeSpecified
		{
			get { return __recruitcode != null; }
		}
		private uint __score;
		private bool __scoreSpecified;
		public uint score
		{
			get { return __score; }
			set { __score = value; __scoreSpecified = true; }
		}
		public bool scoreSpecified
		{
			get { return __scoreSpecified; }
			set { __scoreSpecified = value; }
		}
		private uint __delayid;
		private bool __delayidSpecified;
		public uint delayid
		{
			get { return __delayid; }
			set { __delayid = value; __delayidSpecified = true; }
		}
		public bool delayidSpecified
		{
			get { return __delayidSpecified; }
			set { __delayidSpecified = value; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (requestSpecified)
			{
				_output.WriteTag(1, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__request);
			}
			if (recruitcodeSpecified)
			{
				_output.WriteTag(2, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
				_output.WriteString(__recruitcode);
			}
			if (scoreSpecified)
			{
				_output.WriteTag(3, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__score);
			}
			if (delayidSpecified)
			{
				_output.WriteTag(4, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__delayid);
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			// Reads until ReadTag returns zero; fields may arrive in any order, since each one is
			// handled on its own.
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
					// A repeated field number overwrites the earlier value, so the last occurrence
					// in the input wins.
					recruitcode = _input.ReadString();
					break;
				}
			case 3:
				{
					score = _input.ReadUInt32();
					break;
				}
			case 4:
				{
					delayid = _input.ReadUInt32();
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
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__request);
			}
			if (recruitcodeSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__recruitcode);
			}
			if (scoreSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__score);
			}
			// delayid = 0 still counts once specified: one tag byte plus a one-byte varint makes
			// 2.
			if (delayidSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__delayid);
			}
			return _size;
		}
	}
}
