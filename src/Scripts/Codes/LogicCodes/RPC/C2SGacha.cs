/*
 * Encodes and decodes a message carrying an ErrorCode and two lists, one of ItemBrief and one of
 * GachaTypeInfo, under field numbers 100 to 102. Presence flags or non-empty lists decide what is
 * written. CalculateSize caches the totals that nested elements' length prefixes depend on, and
 * the reader appends list elements.
 */
namespace TALNEVEX
{
	public sealed class GachaRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error;
		private bool __errorSpecified;
		public ErrorCode error
		{
			get { return __error; }
			set { __error = value; __errorSpecified = true; }
		}
		public bool errorSpecified
		{
			get { return __errorSpecified; }
			set { __errorSpecified = value; }
		}
		private readonly System.Collections.Generic.List<ItemBrief> __rewards = new System.Collections.Generic.List<ItemBrief>();
		public System.Collections.Generic.List<ItemBrief> rewards
		{
			get { return __rewards; }
		}
		public bool rewardsSpecified
		{
			get { return __rewards.Count > 0; }
		}
		private readonly System.Collections.Generic.List<GachaTypeInfo> __gachainfo = new System.Collections.Generic.List<GachaTypeInfo>();
		public System.Collections.Generic.List<GachaTypeInfo> gachainfo
		{
			get { return __gachainfo; }
		}
		public bool gachainfoSpecified
		{
			get { return __gachainfo.Count > 0; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (errorSpecified)
			{
				// Field numbers of 100 and above need a two-byte tag: field 100 with wire type 0
				// gives 800, which takes two varint bytes.
				_output.WriteTag(100, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteEnum((int)__error);
			}
			if (rewardsSpecified)
			{
				for(var i = 0; i < __rewards.Count; i += 1)
				{
					_output.WriteTag(101, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
					_output.WriteLength(__rewards[i].GetSize());
					__rewards[i].WriteTo(_output);
				}
			}
			if (gachainfoSpecified)
			{
				for(var i = 0; i < __gachainfo.Count; i += 1)
				{
					_output.WriteTag(102, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
					_output.WriteLength(__gachainfo[i].GetSize());
					__gachainfo[i].WriteTo(_output);
				}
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
			// Reads the length prefix and stops at that absolute position, so an embedded copy
			// never reads past its own bytes.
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
			case 100:
				{
					error = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 101:
				{
					var initializer = new TALNEVEX.ItemBrief();
					initializer.InternalReadFrom(_input);
					rewards.Add(initializer);
					break;
				}
			case 102:
				{
					// Each field-102 entry becomes one new GachaTypeInfo, appended after any
					// already held.
					var initializer = new TALNEVEX.GachaTypeInfo();
					initializer.InternalReadFrom(_input);
					gachainfo.Add(initializer);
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
			if (errorSpecified)
			{
				// Hence 2 rather than 1 for the tag here; an error value of 5 adds 2 + 1 = 3
				// bytes.
				_size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__error);
			}
			if (rewardsSpecified)
			{
				var _item_size = 0;
				for(var i = 0; i < __rewards.Count; i += 1)
				{
					var element = __rewards[i];
					// Per reward: two tag bytes, the element's body and its length varint; a
					// 200-byte ItemBrief adds 2 + 200 + 2 = 204, since 200 needs two varint bytes.
					_item_size += 2 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				_size += _item_size;
			}
			if (gachainfoSpecified)
			{
				var _item_size = 0;
				for(var i = 0; i < __gachainfo.Count; i += 1)
				{
					var element = __gachainfo[i];
					_item_size += 2 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				_size += _item_size;
			}
			return _size;
		}
	}
}
