/*
 * Encodes and decodes a message with an ErrorCode, a list of RecruitDataOne sent as separate
 * length-prefixed entries, an optional string, two optional unsigned integers, and a list of
 * unsigned integers packed into one length-delimited field. CalculateSize must run before the
 * lists are written, because it caches each nested element's size and the packed byte count that
 * WriteTo uses as length prefixes. The reader accepts field 5 both packed and as single varints,
 * appending either way.
 */
namespace TALNEVEX
{
	public sealed class RecruitRequestRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __errorcode;
		private bool __errorcodeSpecified;
		public ErrorCode errorcode
		{
			get { return __errorcode; }
			set { __errorcode = value; __errorcodeSpecified = true; }
		}
		public bool errorcodeSpecified
		{
			get { return __errorcodeSpecified; }
			set { __errorcodeSpecified = value; }
		}
		private readonly System.Collections.Generic.List<RecruitDataOne> __recruitlist = new System.Collections.Generic.List<RecruitDataOne>();
		public System.Collections.Generic.List<RecruitDataOne> recruitlist
		{
			get { return __recruitlist; }
		}
		public bool recruitlistSpecified
		{
			get { return __recruitlist.Count > 0; }
		}
		private string __recruitcode;
		public string recruitcode
		{
			get { return __recruitcode ?? ""; }
			set { __recruitcode = value; }
		}
		public bool recruitcodeSpecified
		{
			get { return __recruitcode != null; }
		}
		private uint __backrolenum;
		private bool __backrolenumSpecified;
		public uint backrolenum
		{
			get { return __backrolenum; }
			set { __backrolenum = value; __backrolenumSpecified = true; }
		}
		public bool backrolenumSpecified
		{
			get { return __backrolenumSpecified; }
			set { __backrolenumSpecified = value; }
		}
		/// <summary>
		/// Byte count of the packed chest values alone. Only CalculateSize fills it, and WriteTo
		/// reads it as the field-5 length; it is not updated when chest changes.
		/// </summary>
		private int __chest__packed_size;
		private readonly System.Collections.Generic.List<uint> __chest = new System.Collections.Generic.List<uint>();
		public System.Collections.Generic.List<uint> chest
		{
			get { return __chest; }
		}
		public bool chestSpecified
		{
			// An empty chest list is omitted entirely, with no tag and no zero-length field.
			get { return __chest.Count > 0; }
		}
		private uint __masstype;
		private bool __masstypeSpecified;
		public uint masstype
		{
			get { return __masstype; }
			set { __masstype = value; __masstypeSpecified = true; }
		}
		public bool masstypeSpecified
		{
			get { return __masstypeSpecified; }
			set { __masstypeSpecified = value; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (errorcodeSpecified)
			{
				_output.WriteTag(1, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteEnum((int)__errorcode);
			}
			if (recruitlistSpecified)
			{
				for(var i = 0; i < __recruitlist.Count; i += 1)
				{
					_output.WriteTag(2, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
					_output.WriteLength(__recruitlist[i].GetSize());
					__recruitlist[i].WriteTo(_output);
				}
			}
			if (recruitcodeSpecified)
			{
				_output.WriteTag(3, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
				_output.WriteString(__recruitcode);
			}
			if (backrolenumSpecified)
			{
				_output.WriteTag(4, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__backrolenum);
			}
			if (chestSpecified)
			{
				// All chest values share one tag and one length prefix, then follow as bare
				// varints with no per-value tags.
				_output.WriteTag(5, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
				_output.WriteLength(__chest__packed_size);
				for(var i = 0; i < __chest.Count; i += 1)
				{
					_output.WriteUInt32(__chest[i]);
				}
			}
			if (masstypeSpecified)
			{
				_output.WriteTag(6, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__masstype);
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
			var _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field_number)
			{
			case 1:
				{
					errorcode = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2:
				{
					var initializer = new TALNEVEX.RecruitDataOne();
					initializer.InternalReadFrom(_input);
					recruitlist.Add(initializer);
					break;
				}
			case 3:
				{
					// A later field 3 replaces an earlier one, while list fields 2 and 5 add to
					// what is already held.
					recruitcode = _input.ReadString();
					break;
				}
			case 4:
				{
					backrolenum = _input.ReadUInt32();
					break;
				}
			case 5:
				{
					// Packed form: read varints until the declared length is used up. Otherwise a
					// single unpacked value follows the tag, so both encodings of the list decode
					// to the same entries.
					if (_wire_type == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
					{
						var _length = _input.ReadLength();
						var _p = _input.Position + _length;
						while (_input.Position < _p)
						{
							chest.Add(_input.ReadUInt32());
						}
					} else {
						chest.Add(_input.ReadUInt32());
					}
					break;
				}
			case 6:
				{
					masstype = _input.ReadUInt32();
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
			if (errorcodeSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
			}
			if (recruitlistSpecified)
			{
				var _item_size = 0;
				for(var i = 0; i < __recruitlist.Count; i += 1)
				{
					var element = __recruitlist[i];
					// Element sizes are recomputed here, and WriteTo then reads them back through
					// GetSize for each length prefix.
					_item_size += 1 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				_size += _item_size;
			}
			if (recruitcodeSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__recruitcode);
			}
			if (backrolenumSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__backrolenum);
			}
			if (chestSpecified)
			{
				var _value_size = 0;
				// Reset before summing, since the field keeps its value between calls.
				__chest__packed_size = 0;
				for(var i = 0; i < __chest.Count; i += 1)
				{
					var element = __chest[i];
					// Sums each value's varint size: values below 128 take one byte, and values up
					// to 16383 take two.
					__chest__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
				}
				// Tag byte, packed bytes and the length varint: chest = [1, 300] gives a packed
				// size of 1 + 2 = 3, so the field adds 1 + 3 + 1 = 5 bytes.
				_value_size = 1 + __chest__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__chest__packed_size);
				_size += _value_size;
			}
			if (masstypeSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__masstype);
			}
			return _size;
		}
	}
}
