/*
 * Encodes and decodes a message holding an ErrorCode, a counter and two lists of
 * TreasuresItemBrief. Each list element is sent as its own length-prefixed field 3 or 4 entry.
 * WriteTo depends on CalculateSize having run, because CalculateSize makes every element compute
 * and cache its own size, and WriteTo takes each length prefix from that cached size. Reading
 * appends list elements, so decoding into a used instance adds to the entries it already holds.
 */
namespace TALNEVEX
{
	public sealed class CombineShopRequestRes : Onemore.Protobuf.IMessage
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
		private uint __cur_cnt;
		private bool __cur_cntSpecified;
		public uint cur_cnt
		{
			get { return __cur_cnt; }
			set { __cur_cnt = value; __cur_cntSpecified = true; }
		}
		public bool cur_cntSpecified
		{
			get { return __cur_cntSpecified; }
			set { __cur_cntSpecified = value; }
		}
		/// <summary>
		/// Readonly and created with the object, so callers fill it in place; it is written only
		/// when non-empty, and an empty list cannot be told apart from an absent one.
		/// </summary>
		private readonly System.Collections.Generic.List<TreasuresItemBrief> __shop_goods = new System.Collections.Generic.List<TreasuresItemBrief>();
		public System.Collections.Generic.List<TreasuresItemBrief> shop_goods
		{
			get { return __shop_goods; }
		}
		public bool shop_goodsSpecified
		{
			get { return __shop_goods.Count > 0; }
		}
		private readonly System.Collections.Generic.List<TreasuresItemBrief> __cart = new System.Collections.Generic.List<TreasuresItemBrief>();
		public System.Collections.Generic.List<TreasuresItemBrief> cart
		{
			get { return __cart; }
		}
		public bool cartSpecified
		{
			get { return __cart.Count > 0; }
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
				// The enum goes on the wire as its int value in a varint.
				_output.WriteEnum((int)__errorcode);
			}
			if (cur_cntSpecified)
			{
				_output.WriteTag(2, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__cur_cnt);
			}
			if (shop_goodsSpecified)
			{
				for(var i = 0; i < __shop_goods.Count; i += 1)
				{
					_output.WriteTag(3, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
					// The prefix comes from the element's cached size, which this message's
					// CalculateSize set through element.CalculateSize; without that step the
					// prefix would not match the bytes that follow.
					_output.WriteLength(__shop_goods[i].GetSize());
					__shop_goods[i].WriteTo(_output);
				}
			}
			if (cartSpecified)
			{
				for(var i = 0; i < __cart.Count; i += 1)
				{
					_output.WriteTag(4, global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited);
					_output.WriteLength(__cart[i].GetSize());
					__cart[i].WriteTo(_output);
				}
			}
		}
		
		/// <summary>
		/// Top-level read with no length prefix: it loops until ReadTag yields zero, unlike
		/// InternalReadFrom, which stops at a declared length.
		/// </summary>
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
					cur_cnt = _input.ReadUInt32();
					break;
				}
			case 3:
				{
					var initializer = new TALNEVEX.TreasuresItemBrief();
					// The nested reader consumes the element's own length prefix and stops at its
					// end, leaving the stream at this message's next tag.
					initializer.InternalReadFrom(_input);
					shop_goods.Add(initializer);
					break;
				}
			case 4:
				{
					var initializer = new TALNEVEX.TreasuresItemBrief();
					initializer.InternalReadFrom(_input);
					cart.Add(initializer);
					break;
				}
			default:
				{
					// Unknown field numbers are consumed by wire type so the fields after them
					// still decode.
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
			if (cur_cntSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__cur_cnt);
			}
			if (shop_goodsSpecified)
			{
				var _item_size = 0;
				for(var i = 0; i < __shop_goods.Count; i += 1)
				{
					var element = __shop_goods[i];
					// Each element costs one tag byte, its body and the varint of its length; a
					// 10-byte element adds 1 + 10 + 1 = 12. CalculateSize runs before GetSize here
					// so the length uses the fresh value.
					_item_size += 1 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				_size += _item_size;
			}
			if (cartSpecified)
			{
				var _item_size = 0;
				for(var i = 0; i < __cart.Count; i += 1)
				{
					var element = __cart[i];
					_item_size += 1 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				_size += _item_size;
			}
			return _size;
		}
	}
}
