/*
 * Five message classes convert themselves to and from a protobuf-style wire format through
 * OutputStream and InputStream. Each scalar field pairs a value with a Specified flag that its
 * setter raises. Each repeated field is a list that counts as present when it is non-empty.
 * Writing has a fixed order: CalculateSize fills the cached _size (and, for the packed uint list,
 * a packed byte count), then WriteTo emits tags, values and length prefixes taken from those
 * cached numbers. TreasuresItemBrief is the nested element of BopuJackpotData and
 * SpCombineShopData, which size, write and read it through its own methods.
 */
namespace TALNEVEX
{
	using Onemore.Protobuf;
	using System.Collections.Generic;

	/// <summary>
	/// Carries a uint at field 1, a repeated nested TreasuresItemBrief at field 2 and a uint at
	/// field 3; the field numbers follow from the tags in WriteTo and the dispatch in ReadOneField.
	/// </summary>
	public sealed class BopuJackpotData : IMessage
	{
		public BopuJackpotData()
		{
		}

		public uint gradeid
		{
			get
			{
				return this.__gradeid;
			}
			set
			{
				this.__gradeid = value;
				// Any assignment, zero included, marks the field present, so WriteTo emits it even
				// when it equals the default value.
				this.__gradeidSpecified = true;
			}
		}

		public bool gradeidSpecified
		{
			get
			{
				return this.__gradeidSpecified;
			}
			set
			{
				// Clearing the flag drops the field from WriteTo and CalculateSize without
				// resetting the stored value.
				this.__gradeidSpecified = value;
			}
		}

		/// <summary>
		/// Getter only and created with the object, so the list is never null; callers edit it
		/// directly and lineSpecified follows its count.
		/// </summary>
		public List<TreasuresItemBrief> line
		{
			get
			{
				return this.__line;
			}
		}

		public bool lineSpecified
		{
			get
			{
				return this.__line.Count > 0;
			}
		}

		public uint index
		{
			get
			{
				return this.__index;
			}
			set
			{
				this.__index = value;
				this.__indexSpecified = true;
			}
		}

		public bool indexSpecified
		{
			get
			{
				return this.__indexSpecified;
			}
			set
			{
				this.__indexSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			// Zero means the size has not been computed. A nonzero cached value is reused as is,
			// so after changing fields on an already sized message CalculateSize has to run again,
			// or the nested length prefixes below come from stale child sizes.
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool gradeidSpecified = this.gradeidSpecified;
			if (gradeidSpecified)
			{
				// Tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0.
				_output.WriteTag(8U);
				_output.WriteUInt32(this.__gradeid);
			}
			bool lineSpecified = this.lineSpecified;
			if (lineSpecified)
			{
				for (int i = 0; i < this.__line.Count; i++)
				{
					// Tag 18 is field 2 with wire type 2 (length-delimited): 2 << 3 | 2. Every
					// element gets its own tag and length prefix.
					_output.WriteTag(18U);
					// GetSize returns the child's cached size, which is set only because
					// CalculateSize above called CalculateSize on each child.
					_output.WriteLength(this.__line[i].GetSize());
					this.__line[i].WriteTo(_output);
				}
			}
			bool indexSpecified = this.indexSpecified;
			if (indexSpecified)
			{
				// Tag 24 is field 3 as a varint: 3 << 3 | 0.
				_output.WriteTag(24U);
				_output.WriteUInt32(this.__index);
			}
		}

		/// <summary>
		/// Reads a top-level message until ReadTag yields 0, which no valid field can produce.
		/// Fields merge into the current object rather than replacing it.
		/// </summary>
		public void ReadFrom(InputStream _input)
		{
			uint tag;
			for (;;)
			{
				tag = _input.ReadTag();
				bool atEnd = tag == 0U;
				if (atEnd)
				{
					break;
				}
				this.ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			// Reads a nested message. The varint length prefix bounds the loop, so reading stops
			// exactly at the end of this element and the enclosing message resumes with its next
			// tag.
			int length = _input.ReadLength();
			long end = _input.Position + (long)length;
			while (_input.Position < end)
			{
				uint tag = _input.ReadTag();
				this.ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			int field = tagFieldNumber;
			// A scalar tag seen twice overwrites, so the last value wins. Each field 2 entry is
			// appended.
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						// Unknown field numbers are skipped by wire type and not kept, so writing
						// this object again drops them.
						_input.SkipField(tagWireType);
					}
					else
					{
						this.index = _input.ReadUInt32();
					}
				}
				else
				{
					// Each occurrence of field 2 becomes one new element, decoded by its own
					// length-bounded reader.
					TreasuresItemBrief treasuresItemBrief = new TreasuresItemBrief();
					treasuresItemBrief.InternalReadFrom(_input);
					this.line.Add(treasuresItemBrief);
				}
			}
			else
			{
				this.gradeid = _input.ReadUInt32();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			// Rebuilds the size from zero. Each varint field costs one tag byte plus the value's
			// varint width: gradeid 300 and index 1 with an empty line give (1 + 2) + (1 + 1) = 5.
			this._size = 0;
			bool gradeidSpecified = this.gradeidSpecified;
			if (gradeidSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__gradeid);
			}
			bool lineSpecified = this.lineSpecified;
			if (lineSpecified)
			{
				int total = 0;
				for (int i = 0; i < this.__line.Count; i++)
				{
					TreasuresItemBrief treasuresItemBrief = this.__line[i];
					// The child's CalculateSize must run before its GetSize on the next line,
					// because GetSize only returns the cached value.
					int size = treasuresItemBrief.CalculateSize();
					// Each element costs one tag byte, the length prefix width and its body. An
					// element with id 5 and used 200 has a body of (1 + 1) + (1 + 2) = 5, so it
					// adds 1 + 5 + 1 = 7.
					total += 1 + size + OutputStream.ComputeLengthSize(treasuresItemBrief.GetSize());
				}
				this._size += total;
			}
			bool indexSpecified = this.indexSpecified;
			if (indexSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__index);
			}
			return this._size;
		}

		private List<TreasuresItemBrief> __line = new List<TreasuresItemBrief>();

		private uint __gradeid;

		private bool __gradeidSpecified;

		private uint __index;

		private bool __indexSpecified;

		/// <summary>
		/// Encoded byte count of the fields alone, without this message's own tag or length prefix;
		/// it stays 0 until CalculateSize runs or when nothing is present.
		/// </summary>
		private int _size;
	}

	/// <summary>
	/// Two optional uint fields, 1 and 2. Its containers write it as a length-prefixed element and
	/// read it through InternalReadFrom.
	/// </summary>
	public sealed class TreasuresItemBrief : IMessage
	{
		public TreasuresItemBrief()
		{
		}

		public uint id
		{
			get
			{
				return this.__id;
			}
			set
			{
				this.__id = value;
				this.__idSpecified = true;
			}
		}

		public bool idSpecified
		{
			get
			{
				return this.__idSpecified;
			}
			set
			{
				this.__idSpecified = value;
			}
		}

		public uint used
		{
			get
			{
				return this.__used;
			}
			set
			{
				this.__used = value;
				this.__usedSpecified = true;
			}
		}

		public bool usedSpecified
		{
			get
			{
				return this.__usedSpecified;
			}
			set
			{
				this.__usedSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool idSpecified = this.idSpecified;
			if (idSpecified)
			{
				_output.WriteTag(8U);
				_output.WriteUInt32(this.__id);
			}
			bool usedSpecified = this.usedSpecified;
			if (usedSpecified)
			{
				// Tag 16 is field 2 as a varint: 2 << 3 | 0.
				_output.WriteTag(16U);
				_output.WriteUInt32(this.__used);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint tag;
			for (;;)
			{
				tag = _input.ReadTag();
				bool atEnd = tag == 0U;
				if (atEnd)
				{
					break;
				}
				this.ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
			long end = _input.Position + (long)length;
			while (_input.Position < end)
			{
				uint tag = _input.ReadTag();
				this.ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			int field = tagFieldNumber;
			if (field != 1)
			{
				if (field != 2)
				{
					// Any other field is skipped, so decoding tolerates fields this class does not
					// define.
					_input.SkipField(tagWireType);
				}
				else
				{
					this.used = _input.ReadUInt32();
				}
			}
			else
			{
				this.id = _input.ReadUInt32();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			// Counts only present fields. With both unset the size is 0, and a container still
			// writes a tag and a zero length byte for the element.
			this._size = 0;
			bool idSpecified = this.idSpecified;
			if (idSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__id);
			}
			bool usedSpecified = this.usedSpecified;
			if (usedSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__used);
			}
			return this._size;
		}

		private uint __id;

		private bool __idSpecified;

		private uint __used;

		private bool __usedSpecified;

		private int _size;
	}

	/// <summary>
	/// Five optional fields numbered 100 to 104: four uints and one bool at field 103.
	/// </summary>
	public sealed class SpAYiXiaData : IMessage
	{
		public SpAYiXiaData()
		{
		}

		public uint satiety
		{
			get
			{
				return this.__satiety;
			}
			set
			{
				this.__satiety = value;
				this.__satietySpecified = true;
			}
		}

		public bool satietySpecified
		{
			get
			{
				return this.__satietySpecified;
			}
			set
			{
				this.__satietySpecified = value;
			}
		}

		public uint purchtimes
		{
			get
			{
				return this.__purchtimes;
			}
			set
			{
				this.__purchtimes = value;
				this.__purchtimesSpecified = true;
			}
		}

		public bool purchtimesSpecified
		{
			get
			{
				return this.__purchtimesSpecified;
			}
			set
			{
				this.__purchtimesSpecified = value;
			}
		}

		public uint updatetime
		{
			get
			{
				return this.__updatetime;
			}
			set
			{
				this.__updatetime = value;
				this.__updatetimeSpecified = true;
			}
		}

		public bool updatetimeSpecified
		{
			get
			{
				return this.__updatetimeSpecified;
			}
			set
			{
				this.__updatetimeSpecified = value;
			}
		}

		public bool isget
		{
			get
			{
				return this.__isget;
			}
			set
			{
				this.__isget = value;
				this.__isgetSpecified = true;
			}
		}

		public bool isgetSpecified
		{
			get
			{
				return this.__isgetSpecified;
			}
			set
			{
				this.__isgetSpecified = value;
			}
		}

		public uint reward
		{
			get
			{
				return this.__reward;
			}
			set
			{
				this.__reward = value;
				this.__rewardSpecified = true;
			}
		}

		public bool rewardSpecified
		{
			get
			{
				return this.__rewardSpecified;
			}
			set
			{
				this.__rewardSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool satietySpecified = this.satietySpecified;
			if (satietySpecified)
			{
				// Tag 800 is field 100 as a varint (100 << 3 | 0). The following tags step by 8
				// for fields 101 to 104.
				_output.WriteTag(800U);
				_output.WriteUInt32(this.__satiety);
			}
			bool purchtimesSpecified = this.purchtimesSpecified;
			if (purchtimesSpecified)
			{
				_output.WriteTag(808U);
				_output.WriteUInt32(this.__purchtimes);
			}
			bool updatetimeSpecified = this.updatetimeSpecified;
			if (updatetimeSpecified)
			{
				_output.WriteTag(816U);
				_output.WriteUInt32(this.__updatetime);
			}
			bool isgetSpecified = this.isgetSpecified;
			if (isgetSpecified)
			{
				// Tag 824 is field 103; the bool goes out as a varint under wire type 0.
				_output.WriteTag(824U);
				_output.WriteBool(this.__isget);
			}
			bool rewardSpecified = this.rewardSpecified;
			if (rewardSpecified)
			{
				_output.WriteTag(832U);
				_output.WriteUInt32(this.__reward);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint tag;
			for (;;)
			{
				tag = _input.ReadTag();
				bool atEnd = tag == 0U;
				if (atEnd)
				{
					break;
				}
				this.ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
			long end = _input.Position + (long)length;
			while (_input.Position < end)
			{
				uint tag = _input.ReadTag();
				this.ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			int field = tagFieldNumber;
			// Dispatches on field numbers 100 to 104. A tag seen twice overwrites, so the last
			// value wins.
			switch (field)
			{
			case 100:
				this.satiety = _input.ReadUInt32();
				break;
			case 101:
				this.purchtimes = _input.ReadUInt32();
				break;
			case 102:
				this.updatetime = _input.ReadUInt32();
				break;
			case 103:
				this.isget = _input.ReadBool();
				break;
			case 104:
				this.reward = _input.ReadUInt32();
				break;
			default:
				_input.SkipField(tagWireType);
				break;
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			bool satietySpecified = this.satietySpecified;
			if (satietySpecified)
			{
				// Two tag bytes, not one: tag 800 exceeds 127, so its varint needs two bytes. A
				// satiety of 50 therefore costs 2 + 1 = 3 bytes.
				this._size += 2 + OutputStream.ComputeUInt32Size(this.__satiety);
			}
			bool purchtimesSpecified = this.purchtimesSpecified;
			if (purchtimesSpecified)
			{
				this._size += 2 + OutputStream.ComputeUInt32Size(this.__purchtimes);
			}
			bool updatetimeSpecified = this.updatetimeSpecified;
			if (updatetimeSpecified)
			{
				this._size += 2 + OutputStream.ComputeUInt32Size(this.__updatetime);
			}
			bool isgetSpecified = this.isgetSpecified;
			if (isgetSpecified)
			{
				// A bool encodes as a single varint byte, so with the two-byte tag this field adds
				// 3.
				this._size += 2 + OutputStream.ComputeBoolSize(this.__isget);
			}
			bool rewardSpecified = this.rewardSpecified;
			if (rewardSpecified)
			{
				this._size += 2 + OutputStream.ComputeUInt32Size(this.__reward);
			}
			return this._size;
		}

		private uint __satiety;

		private bool __satietySpecified;

		private uint __purchtimes;

		private bool __purchtimesSpecified;

		private uint __updatetime;

		private bool __updatetimeSpecified;

		private bool __isget;

		private bool __isgetSpecified;

		private uint __reward;

		private bool __rewardSpecified;

		private int _size;
	}

	/// <summary>
	/// Optional uint at field 1, a repeated uint list at field 2 that is always written packed, and
	/// an optional bool at field 3.
	/// </summary>
	public sealed class SpRecruitData : IMessage
	{
		public SpRecruitData()
		{
		}

		public uint type
		{
			get
			{
				return this.__type;
			}
			set
			{
				this.__type = value;
				this.__typeSpecified = true;
			}
		}

		public bool typeSpecified
		{
			get
			{
				return this.__typeSpecified;
			}
			set
			{
				this.__typeSpecified = value;
			}
		}

		/// <summary>
		/// Getter only and never null. The list is written as one packed block, whose byte count
		/// CalculateSize caches in __box__packed_size.
		/// </summary>
		public List<uint> box
		{
			get
			{
				return this.__box;
			}
		}

		public bool boxSpecified
		{
			get
			{
				return this.__box.Count > 0;
			}
		}

		public bool isHint
		{
			get
			{
				return this.__isHint;
			}
			set
			{
				this.__isHint = value;
				this.__isHintSpecified = true;
			}
		}

		public bool isHintSpecified
		{
			get
			{
				return this.__isHintSpecified;
			}
			set
			{
				this.__isHintSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool typeSpecified = this.typeSpecified;
			if (typeSpecified)
			{
				_output.WriteTag(8U);
				_output.WriteUInt32(this.__type);
			}
			bool boxSpecified = this.boxSpecified;
			if (boxSpecified)
			{
				_output.WriteTag(18U);
				// One tag 18 and one length cover the whole list. The length is the packed size
				// from CalculateSize, so that call must follow any change to box or the prefix
				// goes stale.
				_output.WriteLength(this.__box__packed_size);
				for (int i = 0; i < this.__box.Count; i++)
				{
					_output.WriteUInt32(this.__box[i]);
				}
			}
			bool isHintSpecified = this.isHintSpecified;
			if (isHintSpecified)
			{
				_output.WriteTag(24U);
				_output.WriteBool(this.__isHint);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint tag;
			for (;;)
			{
				tag = _input.ReadTag();
				bool atEnd = tag == 0U;
				if (atEnd)
				{
					break;
				}
				this.ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
			long end = _input.Position + (long)length;
			while (_input.Position < end)
			{
				uint tag = _input.ReadTag();
				this.ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			int field = tagFieldNumber;
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						_input.SkipField(tagWireType);
					}
					else
					{
						this.isHint = _input.ReadBool();
					}
				}
				else
				{
					// Both encodings are accepted: a length-delimited block of many varints, or a
					// single unpacked varint per tag. Either way values append to box in stream
					// order.
					bool isPacked = tagWireType == WireFormat.WireType.LengthDelimited;
					if (isPacked)
					{
						int length = _input.ReadLength();
						long end = _input.Position + (long)length;
						while (_input.Position < end)
						{
							uint item = _input.ReadUInt32();
							this.box.Add(item);
						}
					}
					else
					{
						uint item2 = _input.ReadUInt32();
						this.box.Add(item2);
					}
				}
			}
			else
			{
				this.type = _input.ReadUInt32();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			bool typeSpecified = this.typeSpecified;
			if (typeSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__type);
			}
			bool boxSpecified = this.boxSpecified;
			if (boxSpecified)
			{
				int total = 0;
				// The packed size is rebuilt from zero on each call, so it matches the list as it
				// stood when sized.
				this.__box__packed_size = 0;
				for (int i = 0; i < this.__box.Count; i++)
				{
					uint value = this.__box[i];
					this.__box__packed_size += OutputStream.ComputeUInt32Size(value);
				}
				// Tag byte, length prefix width and payload. For box {1, 300} the payload is 1 + 2
				// = 3 and the length prefix takes 1 byte, for a total of 1 + 3 + 1 = 5.
				total = 1 + this.__box__packed_size + OutputStream.ComputeLengthSize(this.__box__packed_size);
				this._size += total;
			}
			bool isHintSpecified = this.isHintSpecified;
			if (isHintSpecified)
			{
				this._size += 1 + OutputStream.ComputeBoolSize(this.__isHint);
			}
			return this._size;
		}

		private List<uint> __box = new List<uint>();

		private uint __type;

		private bool __typeSpecified;

		/// <summary>
		/// Payload bytes of the packed box list. It is set only inside CalculateSize and read by
		/// WriteTo as the length prefix.
		/// </summary>
		private int __box__packed_size;

		private bool __isHint;

		private bool __isHintSpecified;

		private int _size;
	}

	/// <summary>
	/// Optional uint at field 1 and two repeated TreasuresItemBrief lists at fields 2 and 3. The
	/// lists share an element type and are told apart only by field number.
	/// </summary>
	public sealed class SpCombineShopData : IMessage
	{
		public SpCombineShopData()
		{
		}

		public uint last_update_time
		{
			get
			{
				return this.__last_update_time;
			}
			set
			{
				this.__last_update_time = value;
				this.__last_update_timeSpecified = true;
			}
		}

		public bool last_update_timeSpecified
		{
			get
			{
				return this.__last_update_timeSpecified;
			}
			set
			{
				this.__last_update_timeSpecified = value;
			}
		}

		public List<TreasuresItemBrief> shop_goods
		{
			get
			{
				return this.__shop_goods;
			}
		}

		public bool shop_goodsSpecified
		{
			get
			{
				return this.__shop_goods.Count > 0;
			}
		}

		public List<TreasuresItemBrief> cart
		{
			get
			{
				return this.__cart;
			}
		}

		public bool cartSpecified
		{
			get
			{
				return this.__cart.Count > 0;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool last_update_timeSpecified = this.last_update_timeSpecified;
			if (last_update_timeSpecified)
			{
				_output.WriteTag(8U);
				_output.WriteUInt32(this.__last_update_time);
			}
			bool shop_goodsSpecified = this.shop_goodsSpecified;
			if (shop_goodsSpecified)
			{
				for (int i = 0; i < this.__shop_goods.Count; i++)
				{
					_output.WriteTag(18U);
					_output.WriteLength(this.__shop_goods[i].GetSize());
					this.__shop_goods[i].WriteTo(_output);
				}
			}
			bool cartSpecified = this.cartSpecified;
			if (cartSpecified)
			{
				for (int j = 0; j < this.__cart.Count; j++)
				{
					// Tag 26 is field 3, length-delimited (3 << 3 | 2). This keeps cart elements
					// apart from shop_goods elements under tag 18.
					_output.WriteTag(26U);
					_output.WriteLength(this.__cart[j].GetSize());
					this.__cart[j].WriteTo(_output);
				}
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint tag;
			for (;;)
			{
				tag = _input.ReadTag();
				bool atEnd = tag == 0U;
				if (atEnd)
				{
					break;
				}
				this.ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
			long end = _input.Position + (long)length;
			while (_input.Position < end)
			{
				uint tag = _input.ReadTag();
				this.ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			int field = tagFieldNumber;
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						_input.SkipField(tagWireType);
					}
					else
					{
						// Field 3 elements go to cart and field 2 elements to shop_goods, one
						// element per tag; existing entries are kept.
						TreasuresItemBrief treasuresItemBrief = new TreasuresItemBrief();
						treasuresItemBrief.InternalReadFrom(_input);
						this.cart.Add(treasuresItemBrief);
					}
				}
				else
				{
					TreasuresItemBrief treasuresItemBrief2 = new TreasuresItemBrief();
					treasuresItemBrief2.InternalReadFrom(_input);
					this.shop_goods.Add(treasuresItemBrief2);
				}
			}
			else
			{
				this.last_update_time = _input.ReadUInt32();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			bool last_update_timeSpecified = this.last_update_timeSpecified;
			if (last_update_timeSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__last_update_time);
			}
			bool shop_goodsSpecified = this.shop_goodsSpecified;
			if (shop_goodsSpecified)
			{
				// Same per-element sum as for cart below: one tag byte, the length prefix width
				// and the body size the child computes.
				int goodsTotal = 0;
				for (int i = 0; i < this.__shop_goods.Count; i++)
				{
					TreasuresItemBrief treasuresItemBrief = this.__shop_goods[i];
					int size = treasuresItemBrief.CalculateSize();
					goodsTotal += 1 + size + OutputStream.ComputeLengthSize(treasuresItemBrief.GetSize());
				}
				this._size += goodsTotal;
			}
			bool cartSpecified = this.cartSpecified;
			if (cartSpecified)
			{
				int cartTotal = 0;
				for (int j = 0; j < this.__cart.Count; j++)
				{
					TreasuresItemBrief treasuresItemBrief2 = this.__cart[j];
					int size2 = treasuresItemBrief2.CalculateSize();
					cartTotal += 1 + size2 + OutputStream.ComputeLengthSize(treasuresItemBrief2.GetSize());
				}
				this._size += cartTotal;
			}
			return this._size;
		}

		private List<TreasuresItemBrief> __shop_goods = new List<TreasuresItemBrief>();

		private List<TreasuresItemBrief> __cart = new List<TreasuresItemBrief>();

		private uint __last_update_time;

		private bool __last_update_timeSpecified;

		private int _size;
	}
}
