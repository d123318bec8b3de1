/*
 * Message classes that hold battle-pass data such as levels, experience, reward and task ids,
 * times and error codes, and encode and decode it in the protobuf wire format through the
 * Onemore.Protobuf streams. Each scalar field keeps its value next to a Specified flag. Setters
 * raise the flag, so only assigned fields reach the wire. Writing relies on CalculateSize, which
 * caches the total length in _size and, for the packed list, its payload length; WriteTo then
 * emits tag and value pairs in field-number order. Reading uses ReadFrom for a top-level message,
 * which runs until ReadTag gives 0, or InternalReadFrom for a length-prefixed nested message; both
 * pass each tag to ReadOneField, which dispatches on field number and skips unknown ones.
 * BattlePassTaskRes nests BattlePassTaskData items and drives their CalculateSize, GetSize,
 * WriteTo and InternalReadFrom.
 */
namespace TALNEVEX
{
	/// <summary>
	/// Nine-field message. Fields 1 and 4 are enums, field 5 is a repeated uint list written in
	/// packed form, and fields 2, 3 and 6 to 9 are plain uint varints.
	/// </summary>
	public sealed class BattlePassInfoRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error_code;
		/// <summary>
		/// Each value field is paired with a flag like this one. The flag, not the value, decides
		/// whether the field is written, so a zero value with its flag set still goes on the wire,
		/// and a nonzero value with the flag cleared does not.
		/// </summary>
		private bool __error_codeSpecified;
		private uint __level;
		private bool __levelSpecified;
		private uint __exp;
		private bool __expSpecified;
		private BattlePassType __battle_pass_type;
		private bool __battle_pass_typeSpecified;
		/// <summary>
		/// Created once and exposed only through a getter, so callers fill or clear this list in
		/// place. Decoding appends to it rather than replacing it, so reading twice into one
		/// instance accumulates entries.
		/// </summary>
		private System.Collections.Generic.List<uint> __reward_list = new System.Collections.Generic.List<uint>();
		/// <summary>
		/// Byte length of the packed varint payload for field 5. CalculateSize sets it and WriteTo
		/// writes it as the length prefix, so it matches the list only as of the last CalculateSize
		/// call.
		/// </summary>
		private int __reward_list__packed_size;
		private uint __start_time;
		private bool __start_timeSpecified;
		private uint __end_time;
		private bool __end_timeSpecified;
		private uint __season_id;
		private bool __season_idSpecified;
		private uint __week;
		private bool __weekSpecified;
		/// <summary>
		/// Cached encoded length of the whole message. It is zero until CalculateSize runs, and
		/// WriteTo takes zero to mean the size has not been computed yet.
		/// </summary>
		private int _size;
		
		public ErrorCode error_code
		{
			get
			{
				return this.__error_code;
			}
			// Assigning marks the field present. Setting error_codeSpecified to false afterwards
			// drops the field from output but leaves the stored value in place.
			set
			{
				this.__error_code = value;
				this.__error_codeSpecified = true;
			}
		}
		
		public bool error_codeSpecified
		{
			get
			{
				return this.__error_codeSpecified;
			}
			set
			{
				this.__error_codeSpecified = value;
			}
		}
		
		public uint level
		{
			get
			{
				return this.__level;
			}
			set
			{
				this.__level = value;
				this.__levelSpecified = true;
			}
		}
		
		public bool levelSpecified
		{
			get
			{
				return this.__levelSpecified;
			}
			set
			{
				this.__levelSpecified = value;
			}
		}
		
		public uint exp
		{
			get
			{
				return this.__exp;
			}
			set
			{
				this.__exp = value;
				this.__expSpecified = true;
			}
		}
		
		public bool expSpecified
		{
			get
			{
				return this.__expSpecified;
			}
			set
			{
				this.__expSpecified = value;
			}
		}
		
		public BattlePassType battle_pass_type
		{
			get
			{
				return this.__battle_pass_type;
			}
			set
			{
				this.__battle_pass_type = value;
				this.__battle_pass_typeSpecified = true;
			}
		}
		
		public bool battle_pass_typeSpecified
		{
			get
			{
				return this.__battle_pass_typeSpecified;
			}
			set
			{
				this.__battle_pass_typeSpecified = value;
			}
		}
		
		public System.Collections.Generic.List<uint> reward_list
		{
			get
			{
				return this.__reward_list;
			}
		}
		
		/// <summary>
		/// Presence is derived from the count, so an empty list is never written and there is no
		/// setter to force it on.
		/// </summary>
		public bool reward_listSpecified
		{
			get
			{
				return this.__reward_list.Count > 0;
			}
		}
		
		public uint start_time
		{
			get
			{
				return this.__start_time;
			}
			set
			{
				this.__start_time = value;
				this.__start_timeSpecified = true;
			}
		}
		
		public bool start_timeSpecified
		{
			get
			{
				return this.__start_timeSpecified;
			}
			set
			{
				this.__start_timeSpecified = value;
			}
		}
		
		public uint end_time
		{
			get
			{
				return this.__end_time;
			}
			set
			{
				this.__end_time = value;
				this.__end_timeSpecified = true;
			}
		}
		
		public bool end_timeSpecified
		{
			get
			{
				return this.__end_timeSpecified;
			}
			set
			{
				this.__end_timeSpecified = value;
			}
		}
		
		public uint season_id
		{
			get
			{
				return this.__season_id;
			}
			set
			{
				this.__season_id = value;
				this.__season_idSpecified = true;
			}
		}
		
		public bool season_idSpecified
		{
			get
			{
				return this.__season_idSpecified;
			}
			set
			{
				this.__season_idSpecified = value;
			}
		}
		
		public uint week
		{
			get
			{
				return this.__week;
			}
			set
			{
				this.__week = value;
				this.__weekSpecified = true;
			}
		}
		
		public bool weekSpecified
		{
			get
			{
				return this.__weekSpecified;
			}
			set
			{
				this.__weekSpecified = value;
			}
		}
		
		/// <summary>
		/// Each present field is written as a one-byte tag followed by its value. The tag is field
		/// number * 8 + wire type, so 16 means field 2 as a varint and 42 means field 5 as
		/// length-delimited (5 * 8 + 2).
		/// </summary>
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// The size is recomputed only while the cache is zero. A size cached by an earlier
			// CalculateSize is reused as it is, so the field 5 length prefix reflects the list as
			// it stood at that call.
			if (this._size == 0)
				this.CalculateSize();
			if (this.error_codeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteEnum((int) this.__error_code);
			}
			if (this.levelSpecified)
			{
				_output.WriteTag(16);
				_output.WriteUInt32(this.__level);
			}
			if (this.expSpecified)
			{
				_output.WriteTag(24);
				_output.WriteUInt32(this.__exp);
			}
			if (this.battle_pass_typeSpecified)
			{
				_output.WriteTag(32);
				_output.WriteEnum((int) this.__battle_pass_type);
			}
			if (this.reward_listSpecified)
			{
				// Packed form writes one tag and one length, then the bare varints with no tag
				// before each element.
				_output.WriteTag(42);
				// This length comes from the CalculateSize pass, not from the loop below, which
				// writes only the values.
				_output.WriteLength(this.__reward_list__packed_size);
				for (int i = 0; i < this.__reward_list.Count; i++)
				{
					uint element = this.__reward_list[i];
					_output.WriteUInt32(element);
				}
			}
			if (this.start_timeSpecified)
			{
				_output.WriteTag(48);
				_output.WriteUInt32(this.__start_time);
			}
			if (this.end_timeSpecified)
			{
				_output.WriteTag(56);
				_output.WriteUInt32(this.__end_time);
			}
			if (this.season_idSpecified)
			{
				_output.WriteTag(64);
				_output.WriteUInt32(this.__season_id);
			}
			if (this.weekSpecified)
			{
				_output.WriteTag(72);
				_output.WriteUInt32(this.__week);
			}
		}
		
		/// <summary>
		/// Top-level decode that reads tags until ReadTag returns 0 at the end of input, so the
		/// message must fill the rest of the stream. Decoded fields merge into the current state:
		/// scalars overwrite, and reward_list grows.
		/// </summary>
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}
		
		/// <summary>
		/// Nested decode used when this message sits inside another. It reads a length prefix and
		/// loops until the stream position reaches start + length. For example, a prefix of 5 read
		/// when the position becomes 10 gives a limit of 15.
		/// </summary>
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		/// <summary>
		/// The tag is split into a wire type (low three bits) and a field number (the remaining
		/// bits). Known fields are read with their expected type, and only field 5 looks at the
		/// wire type. Unknown field numbers are skipped according to their wire type, so fields
		/// this class does not know are passed over.
		/// </summary>
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					// The C# enum cast does not check the range, so numbers outside ErrorCode's
					// declared members are kept as they are.
					this.error_code = (TALNEVEX.ErrorCode) _input.ReadEnum();
					break;
				}
				case 2:
				{
					this.level = _input.ReadUInt32();
					break;
				}
				case 3:
				{
					this.exp = _input.ReadUInt32();
					break;
				}
				case 4:
				{
					this.battle_pass_type = (TALNEVEX.BattlePassType) _input.ReadEnum();
					break;
				}
				case 5:
				{
					// Field 5 accepts both encodings. Wire type 2 means packed, read as a length
					// and then varints up to that limit; any other wire type is read as a single
					// unpacked varint. Both paths append to the list.
					if (_wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
					{
						int length = _input.ReadLength();
						long limit = _input.Position + length;
						while (_input.Position < limit)
						{
							uint value = _input.ReadUInt32();
							this.reward_list.Add(value);
						}
					}
					else
					{
						uint value = _input.ReadUInt32();
						this.reward_list.Add(value);
					}
					break;
				}
				case 6:
				{
					this.start_time = _input.ReadUInt32();
					break;
				}
				case 7:
				{
					this.end_time = _input.ReadUInt32();
					break;
				}
				case 8:
				{
					this.season_id = _input.ReadUInt32();
					break;
				}
				case 9:
				{
					this.week = _input.ReadUInt32();
					break;
				}
				// Every field number other than 1 to 9 ends up here and is consumed without being
				// stored.
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		/// <summary>
		/// Returns the cached size without recomputing it. The value is 0 until CalculateSize, or
		/// WriteTo through its zero check, has run.
		/// </summary>
		public int GetSize()
		{
			return this._size;
		}
		
		/// <summary>
		/// For each present field, adds one tag byte plus the varint length of the value. All field
		/// numbers here are below 16, so each tag fits in one byte. For example, level = 300
		/// encodes as a two-byte varint, so that field costs 1 + 2 = 3 bytes.
		/// </summary>
		public int CalculateSize()
		{
			// Resetting first lets repeated calls replace the total instead of adding to it.
			this._size = 0;
			if (this.error_codeSpecified)
			{
				{
					// The enum is sized from its int value, the same value WriteEnum writes.
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__error_code);
				}
			}
			if (this.levelSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__level);
				}
			}
			if (this.expSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__exp);
				}
			}
			if (this.battle_pass_typeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__battle_pass_type);
				}
			}
			if (this.reward_listSpecified)
			{
				// Local total for this field; inside this block it shadows the _size field.
				int _size = 0;
				// Cleared before the loop so the packed payload length is rebuilt from the current
				// list contents.
				this.__reward_list__packed_size = 0;
				for (int i = 0; i < this.__reward_list.Count; i++)
				{
					uint element = this.__reward_list[i];
					this.__reward_list__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
				}
				// Adds the tag byte, the payload and the varint size of the length prefix. For
				// example, rewards [1, 200] give a payload of 1 + 2 = 3 and a total of 1 + 3 + 1 =
				// 5.
				_size = 1 + this.__reward_list__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(this.__reward_list__packed_size);
				this._size += _size;
			}
			if (this.start_timeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__start_time);
				}
			}
			if (this.end_timeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__end_time);
				}
			}
			if (this.season_idSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__season_id);
				}
			}
			if (this.weekSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__week);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Single-field request that carries pass_cfg_id as field 1 (tag 8). It follows the same
	/// presence flag, size cache and read paths as the message above.
	/// </summary>
	public sealed class BattlePassBuyPassArg : Onemore.Protobuf.IMessage
	{
		private uint __pass_cfg_id;
		private bool __pass_cfg_idSpecified;
		private int _size;
		
		public uint pass_cfg_id
		{
			get
			{
				return this.__pass_cfg_id;
			}
			set
			{
				this.__pass_cfg_id = value;
				// Setting the id marks it present; an unset id is not written at all, not even as
				// 0.
				this.__pass_cfg_idSpecified = true;
			}
		}
		
		public bool pass_cfg_idSpecified
		{
			get
			{
				return this.__pass_cfg_idSpecified;
			}
			set
			{
				this.__pass_cfg_idSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// With the id unset, CalculateSize returns 0, so this check runs again on every write
			// and the message encodes to no bytes.
			if (this._size == 0)
				this.CalculateSize();
			if (this.pass_cfg_idSpecified)
			{
				_output.WriteTag(8);
				_output.WriteUInt32(this.__pass_cfg_id);
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			// Reads until ReadTag gives 0; a repeated field 1 in the input leaves the last value
			// read.
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}
		
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			// The length prefix bounds this nested read so that fields of an enclosing message are
			// left for the caller.
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					this.pass_cfg_id = _input.ReadUInt32();
					break;
				}
				default:
				{
					// Any field other than 1 is skipped by its wire type.
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Total is either 0 or 1 tag byte plus the varint size of the id.
			this._size = 0;
			if (this.pass_cfg_idSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__pass_cfg_id);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Reply with two enum fields: error_code as field 1 (tag 8) and pass_type as field 2 (tag 16).
	/// </summary>
	public sealed class BattlePassBuyPassRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error_code;
		private bool __error_codeSpecified;
		private BattlePassType __pass_type;
		private bool __pass_typeSpecified;
		private int _size;
		
		public ErrorCode error_code
		{
			get
			{
				return this.__error_code;
			}
			set
			{
				this.__error_code = value;
				this.__error_codeSpecified = true;
			}
		}
		
		public bool error_codeSpecified
		{
			get
			{
				return this.__error_codeSpecified;
			}
			set
			{
				this.__error_codeSpecified = value;
			}
		}
		
		public BattlePassType pass_type
		{
			get
			{
				return this.__pass_type;
			}
			set
			{
				this.__pass_type = value;
				// Assigning pass_type marks it present, independently of error_code.
				this.__pass_typeSpecified = true;
			}
		}
		
		public bool pass_typeSpecified
		{
			get
			{
				return this.__pass_typeSpecified;
			}
			set
			{
				this.__pass_typeSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// Both fields are optional. If neither is set, nothing is written and the size stays
			// 0.
			if (this._size == 0)
				this.CalculateSize();
			if (this.error_codeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteEnum((int) this.__error_code);
			}
			if (this.pass_typeSpecified)
			{
				_output.WriteTag(16);
				_output.WriteEnum((int) this.__pass_type);
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			// Scalars read later overwrite earlier ones, so a duplicated field keeps its last
			// value.
			while ((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}
		
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					this.error_code = (TALNEVEX.ErrorCode) _input.ReadEnum();
					break;
				}
				case 2:
				{
					// Cast without a range check, like error_code, so unknown BattlePassType
					// numbers are kept.
					this.pass_type = (TALNEVEX.BattlePassType) _input.ReadEnum();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		/// <summary>
		/// Each present enum adds one tag byte plus the varint size of its int value.
		/// </summary>
		public int CalculateSize()
		{
			this._size = 0;
			if (this.error_codeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__error_code);
				}
			}
			if (this.pass_typeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__pass_type);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Request with one uint, level, as field 1 (tag 8). An unset level gives an empty message of
	/// size 0.
	/// </summary>
	public sealed class BattlePassBuyLevelArg : Onemore.Protobuf.IMessage
	{
		private uint __level;
		private bool __levelSpecified;
		private int _size;
		
		public uint level
		{
			get
			{
				return this.__level;
			}
			set
			{
				this.__level = value;
				this.__levelSpecified = true;
			}
		}
		
		public bool levelSpecified
		{
			get
			{
				return this.__levelSpecified;
			}
			set
			{
				this.__levelSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// While level is unset this recalculation runs on every call, because the cached size
			// stays 0.
			if (this._size == 0)
				this.CalculateSize();
			if (this.levelSpecified)
			{
				_output.WriteTag(8);
				_output.WriteUInt32(this.__level);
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
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			// Stops once the position reaches the end given by the length prefix read just above.
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					// Any uint in the varint range is accepted; no bounds are applied here.
					this.level = _input.ReadUInt32();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Reset before summing so a second call does not double the total.
			this._size = 0;
			if (this.levelSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__level);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Reply with error_code (field 1, enum), level (field 2) and exp (field 3), each written only
	/// when flagged present.
	/// </summary>
	public sealed class BattlePassBuyLevelRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error_code;
		private bool __error_codeSpecified;
		private uint __level;
		private bool __levelSpecified;
		private uint __exp;
		private bool __expSpecified;
		private int _size;
		
		public ErrorCode error_code
		{
			get
			{
				return this.__error_code;
			}
			set
			{
				this.__error_code = value;
				this.__error_codeSpecified = true;
			}
		}
		
		public bool error_codeSpecified
		{
			get
			{
				return this.__error_codeSpecified;
			}
			set
			{
				this.__error_codeSpecified = value;
			}
		}
		
		public uint level
		{
			get
			{
				return this.__level;
			}
			set
			{
				this.__level = value;
				this.__levelSpecified = true;
			}
		}
		
		public bool levelSpecified
		{
			get
			{
				return this.__levelSpecified;
			}
			set
			{
				this.__levelSpecified = value;
			}
		}
		
		public uint exp
		{
			get
			{
				return this.__exp;
			}
			set
			{
				this.__exp = value;
				this.__expSpecified = true;
			}
		}
		
		public bool expSpecified
		{
			get
			{
				return this.__expSpecified;
			}
			set
			{
				this.__expSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// Recomputes the size only when the cache is 0; none of the three fields needs the
			// size while writing, so a stale cache does not change the bytes written here.
			if (this._size == 0)
				this.CalculateSize();
			if (this.error_codeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteEnum((int) this.__error_code);
			}
			if (this.levelSpecified)
			{
				_output.WriteTag(16);
				_output.WriteUInt32(this.__level);
			}
			if (this.expSpecified)
			{
				_output.WriteTag(24);
				_output.WriteUInt32(this.__exp);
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
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			// Field numbers map 1 to error_code, 2 to level and 3 to exp; other numbers are
			// skipped.
			switch (_field)
			{
				case 1:
				{
					this.error_code = (TALNEVEX.ErrorCode) _input.ReadEnum();
					break;
				}
				case 2:
				{
					this.level = _input.ReadUInt32();
					break;
				}
				case 3:
				{
					this.exp = _input.ReadUInt32();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Adds up to three one-byte tags plus value sizes; for example error_code 0, level 5
			// and exp 1000 give 2 + 2 + 3 = 7 bytes.
			this._size = 0;
			if (this.error_codeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__error_code);
				}
			}
			if (this.levelSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__level);
				}
			}
			if (this.expSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__exp);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Request carrying one uint, reward_id, as field 1 (tag 8).
	/// </summary>
	public sealed class BattlePassTakeRewardArg : Onemore.Protobuf.IMessage
	{
		private uint __reward_id;
		private bool __reward_idSpecified;
		private int _size;
		
		public uint reward_id
		{
			get
			{
				return this.__reward_id;
			}
			set
			{
				this.__reward_id = value;
				this.__reward_idSpecified = true;
			}
		}
		
		public bool reward_idSpecified
		{
			get
			{
				return this.__reward_idSpecified;
			}
			set
			{
				this.__reward_idSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// An unset reward_id leaves the size at 0, so this recalculation repeats on each write
			// and nothing is emitted.
			if (this._size == 0)
				this.CalculateSize();
			if (this.reward_idSpecified)
			{
				_output.WriteTag(8);
				_output.WriteUInt32(this.__reward_id);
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
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					// Overwrites any earlier value and marks the field present through the setter.
					this.reward_id = _input.ReadUInt32();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Size is 0, or 1 plus the varint size of reward_id, e.g. 1 + 1 = 2 for ids below 128.
			this._size = 0;
			if (this.reward_idSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__reward_id);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Reply pairing error_code (field 1, enum) with reward_id (field 2, uint varint).
	/// </summary>
	public sealed class BattlePassTakeRewardRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error_code;
		private bool __error_codeSpecified;
		private uint __reward_id;
		private bool __reward_idSpecified;
		private int _size;
		
		public ErrorCode error_code
		{
			get
			{
				return this.__error_code;
			}
			set
			{
				this.__error_code = value;
				this.__error_codeSpecified = true;
			}
		}
		
		public bool error_codeSpecified
		{
			get
			{
				return this.__error_codeSpecified;
			}
			set
			{
				this.__error_codeSpecified = value;
			}
		}
		
		public uint reward_id
		{
			get
			{
				return this.__reward_id;
			}
			set
			{
				this.__reward_id = value;
				this.__reward_idSpecified = true;
			}
		}
		
		public bool reward_idSpecified
		{
			get
			{
				return this.__reward_idSpecified;
			}
			set
			{
				this.__reward_idSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// Sizes are not needed for these scalar fields. The call only refreshes the cache that
			// GetSize reports and that an enclosing message would use for a length prefix.
			if (this._size == 0)
				this.CalculateSize();
			if (this.error_codeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteEnum((int) this.__error_code);
			}
			if (this.reward_idSpecified)
			{
				_output.WriteTag(16);
				_output.WriteUInt32(this.__reward_id);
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
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			// Dispatch is by field number only; the wire type is used just to skip unknown fields.
			switch (_field)
			{
				case 1:
				{
					this.error_code = (TALNEVEX.ErrorCode) _input.ReadEnum();
					break;
				}
				case 2:
				{
					this.reward_id = _input.ReadUInt32();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Reset and re-summed each call; at most two tag bytes plus the two value sizes.
			this._size = 0;
			if (this.error_codeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__error_code);
				}
			}
			if (this.reward_idSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__reward_id);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Request whose single field, type, is a plain uint written as a varint under field 1, not an
	/// enum.
	/// </summary>
	public sealed class BattlePassTaskArg : Onemore.Protobuf.IMessage
	{
		private uint __type;
		private bool __typeSpecified;
		private int _size;
		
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
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (this._size == 0)
				this.CalculateSize();
			// Only an explicitly assigned type is written, so a type of 0 that was never set is
			// not sent.
			if (this.typeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteUInt32(this.__type);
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
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					// Read as a raw uint with no mapping to named values.
					this.type = _input.ReadUInt32();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Either 0 or 1 tag byte plus the varint size of type.
			this._size = 0;
			if (this.typeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__type);
				}
			}
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Reply holding error_code (field 1), a list of nested BattlePassTaskData items (field 2),
	/// then level and exp (fields 3 and 4).
	/// </summary>
	public sealed class BattlePassTaskRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error_code;
		private bool __error_codeSpecified;
		private uint __level;
		private bool __levelSpecified;
		private uint __exp;
		private bool __expSpecified;
		/// <summary>
		/// Nested item list, readable only through the getter and filled in place. Decoding adds
		/// one new item for each field 2 entry it meets.
		/// </summary>
		private System.Collections.Generic.List<TALNEVEX.BattlePassTaskData> __task_info = new System.Collections.Generic.List<TALNEVEX.BattlePassTaskData>();
		private int _size;
		
		public ErrorCode error_code
		{
			get
			{
				return this.__error_code;
			}
			set
			{
				this.__error_code = value;
				this.__error_codeSpecified = true;
			}
		}
		
		public bool error_codeSpecified
		{
			get
			{
				return this.__error_codeSpecified;
			}
			set
			{
				this.__error_codeSpecified = value;
			}
		}
		
		public System.Collections.Generic.List<TALNEVEX.BattlePassTaskData> task_info
		{
			get
			{
				return this.__task_info;
			}
		}
		
		/// <summary>
		/// Presence follows the item count, so an empty list writes nothing for field 2.
		/// </summary>
		public bool task_infoSpecified
		{
			get
			{
				return this.__task_info.Count > 0;
			}
		}
		
		public uint level
		{
			get
			{
				return this.__level;
			}
			set
			{
				this.__level = value;
				this.__levelSpecified = true;
			}
		}
		
		public bool levelSpecified
		{
			get
			{
				return this.__levelSpecified;
			}
			set
			{
				this.__levelSpecified = value;
			}
		}
		
		public uint exp
		{
			get
			{
				return this.__exp;
			}
			set
			{
				this.__exp = value;
				this.__expSpecified = true;
			}
		}
		
		public bool expSpecified
		{
			get
			{
				return this.__expSpecified;
			}
			set
			{
				this.__expSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (this._size == 0)
				this.CalculateSize();
			if (this.error_codeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteEnum((int) this.__error_code);
			}
			// Unlike the packed uint list above, each nested item is written with its own tag 18
			// (field 2, length-delimited) and its own length prefix.
			if (this.task_infoSpecified)
			{
				for (int i = 0; i < this.__task_info.Count; i++)
				{
					TALNEVEX.BattlePassTaskData element = this.__task_info[i];
					_output.WriteTag(18);
					// The item's cached size becomes its length prefix. This message's
					// CalculateSize refreshes it through element.CalculateSize, and that only
					// happens when this message's own cache is zero at the start of WriteTo.
					_output.WriteLength(element.GetSize());
					element.WriteTo(_output);
				}
			}
			if (this.levelSpecified)
			{
				_output.WriteTag(24);
				_output.WriteUInt32(this.__level);
			}
			if (this.expSpecified)
			{
				_output.WriteTag(32);
				_output.WriteUInt32(this.__exp);
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			// Top-level read. Nested items inside are bounded by their own length prefixes, not by
			// the tag-0 end marker.
			while ((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}
		
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					this.error_code = (TALNEVEX.ErrorCode) _input.ReadEnum();
					break;
				}
				case 2:
				{
					// A new item for each occurrence. InternalReadFrom consumes the item's length
					// prefix and stops at the item's end, leaving the stream at the next outer
					// tag.
					TALNEVEX.BattlePassTaskData value = new TALNEVEX.BattlePassTaskData();
					value.InternalReadFrom(_input);
					this.task_info.Add(value);
					break;
				}
				case 3:
				{
					this.level = _input.ReadUInt32();
					break;
				}
				case 4:
				{
					this.exp = _input.ReadUInt32();
					break;
				}
				default:
				{
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Reset first; the nested items are sized again below on every call.
			this._size = 0;
			if (this.error_codeSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) this.__error_code);
				}
			}
			if (this.task_infoSpecified)
			{
				// Running total for the field 2 items only; it shadows the _size field in this
				// block.
				int _size = 0;
				for (int i = 0; i < this.__task_info.Count; i++)
				{
					var element = this.__task_info[i];
					// C# evaluates operands left to right, so element.CalculateSize() refreshes
					// the item's cache before element.GetSize() reads it for the length-prefix
					// size. For example, a 10-byte item costs 1 + 10 + 1 = 12 bytes.
					_size += 1 + element.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				this._size += _size;
			}
			if (this.levelSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__level);
				}
			}
			if (this.expSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__exp);
				}
			}
			// The returned total is also the cached value that GetSize reports and that an
			// enclosing writer uses as a length prefix.
			return this._size;
		}
	}
}
namespace TALNEVEX
{
	/// <summary>
	/// Request carrying one uint, task_id, as field 1 (tag 8), with the same presence and
	/// size-cache behaviour as the other single-field requests.
	/// </summary>
	public sealed class BattlePassTakeTaskRewardArg : Onemore.Protobuf.IMessage
	{
		private uint __task_id;
		private bool __task_idSpecified;
		private int _size;
		
		public uint task_id
		{
			get
			{
				return this.__task_id;
			}
			set
			{
				this.__task_id = value;
				this.__task_idSpecified = true;
			}
		}
		
		public bool task_idSpecified
		{
			get
			{
				return this.__task_idSpecified;
			}
			set
			{
				this.__task_idSpecified = value;
			}
		}
		
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// With task_id unset, the size stays 0 and this recalculation runs on each write.
			if (this._size == 0)
				this.CalculateSize();
			if (this.task_idSpecified)
			{
				_output.WriteTag(8);
				_output.WriteUInt32(this.__task_id);
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				// Each tag read is handed to ReadOneField until ReadTag returns 0.
				ReadOneField(_input, _tag);
			}
		}
		
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			// The length prefix marks where this nested message ends inside the enclosing stream.
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int _field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{
				case 1:
				{
					this.task_id = _input.ReadUInt32();
					break;
				}
				default:
				{
					// Field numbers other than 1 are skipped by wire type and not stored.
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		public int GetSize()
		{
			return this._size;
		}
		
		public int CalculateSize()
		{
			// Result is 0, or 1 tag byte plus the varint size of task_id; for example 1 + 2 = 3
			// bytes for an id of 300.
			this._size = 0;
			if (this.task_idSpecified)
			{
				{
					this._size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(this.__task_id);
				}
			}
			return this._size;
		}
	}
}
