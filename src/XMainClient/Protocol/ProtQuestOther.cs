/*
 * Defines protocol-buffer message classes: the ItemInheritRes reply and the SpActSecret request
 * and reply pairs, each able to size, write and read itself on the wire. Each class follows one
 * cycle: CalculateSize walks the present fields, caches the byte count in _size and, for nested
 * messages, sizes each child first so the child's cached size can serve as its length prefix.
 * WriteTo then emits a tag and value for every present field in field-number order. Reading goes
 * through ReadOneField, driven by ReadFrom for a top-level message or by InternalReadFrom for a
 * length-prefixed nested one, and unknown field numbers are skipped by wire type.
 */
using Onemore.Protobuf;
using System.Collections.Generic;

namespace TALNEVEX
{
	/// <summary>
	/// Reply holding an ErrorCode as field 1 and an unsigned 64-bit value as field 2; each is
	/// written only when its Specified flag is set.
	/// </summary>
	public sealed class ItemInheritRes : IMessage
	{
		#region errorCode
		private ErrorCode __errorCode;
		/// <summary>
		/// Presence is tracked apart from the value, so a default ErrorCode can still be sent on
		/// purpose, and an unset field is told apart from one set to zero.
		/// </summary>
		private bool __errorCodeSpecified;
		public ErrorCode errorCode
		{
			get
			{
				return __errorCode;
			}
			set
			{
				__errorCode = value;
				// Any assignment, including the default value, marks the field present for
				// CalculateSize and WriteTo.
				__errorCodeSpecified = true;
			}
		}
		/// <summary>
		/// Setting this false keeps the stored value but drops field 1 from both size and output;
		/// setting it true sends whatever value is held.
		/// </summary>
		public bool errorCodeSpecified
		{
			get
			{
				return __errorCodeSpecified;
			}
			set
			{
				__errorCodeSpecified = value;
			}
		}
		#endregion

		#region newItemUID
		private ulong __newItemUID;
		private bool __newItemUIDSpecified;
		public ulong newItemUID
		{
			get
			{
				return __newItemUID;
			}
			set
			{
				__newItemUID = value;
				// Assigning 0 still marks the field present, so it costs two bytes on the wire
				// rather than none.
				__newItemUIDSpecified = true;
			}
		}
		public bool newItemUIDSpecified
		{
			get
			{
				return __newItemUIDSpecified;
			}
			set
			{
				__newItemUIDSpecified = value;
			}
		}
		#endregion

		/// <summary>
		/// Tag 8 is field 1 with varint wire type (1 &lt;&lt; 3 | 0) and tag 16 is field 2 varint.
		/// This method does not use _size itself; the cached size matters to a parent that writes
		/// this message behind a length prefix.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
			// A cached size of 0 stands for "not yet computed", so a message whose real size is 0
			// is re-sized on every write, and a message already sized is not re-sized here even if
			// its fields changed.
			if (this._size == 0)	CalculateSize();
			if (errorCodeSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__errorCode);
			}
			if (newItemUIDSpecified)
			{
 				_output.WriteTag(16);
    			_output.WriteUInt64(__newItemUID);
			}
		}

		/// <summary>
		/// Reads a top-level message by consuming fields until ReadTag returns 0; a real tag is
		/// never 0 because field numbers start at 1. If a field appears twice, the later value
		/// replaces the earlier one.
		/// </summary>
		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		/// <summary>
		/// Reads this message as a nested field: the parent has already consumed the tag, so the
		/// stream sits at a length prefix. The limit is the position just past that many bytes; a
		/// length of 3 read at position 10 stops the loop once position reaches 13. A parent must
		/// use this rather than ReadFrom, or the loop would keep consuming the bytes that follow.
		/// </summary>
		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		/// <summary>
		/// Dispatches on the field number taken from the tag. Values go through the property
		/// setters, so every decoded field is marked present and a read-then-write sends the same
		/// fields back.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);

			switch (WireFormat.GetTagFieldNumber(_tag_))
			{
			case 1: 
				{
					errorCode = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2: 
				{
					newItemUID = _input.ReadUInt64();
					break;
				}
			default:
				// Field numbers this class does not handle are passed over by wire type instead of
				// failing the read.
				_input.SkipField(_wire_);
				break;
			}
		}

		/// <summary>
		/// Holds the result of the last CalculateSize; GetSize returns it without recomputing, so
		/// it no longer matches if fields change after sizing.
		/// </summary>
		private int _size = 0;
		public int GetSize() { return _size; }

		/// <summary>
		/// Each present field costs one tag byte, since field numbers below 16 fit in one varint
		/// byte, plus its varint value. Example: errorCode 3 and newItemUID 300 give (1 + 1) + (1 +
		/// 2) = 5.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			if (errorCodeSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__errorCode);
			}
			if (newItemUIDSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt64Size(__newItemUID);
			}
			return _size;
		}
	}

	/// <summary>
	/// Request with no fields: it writes nothing, sizes to 0 and skips every field it reads.
	/// </summary>
	public sealed class SpActSecretInfoArg : IMessage
	{
		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		/// <summary>
		/// Every field is skipped, so reading any input leaves the instance unchanged.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);
			_input.SkipField(_wire_);
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			return _size;
		}
	}

	/// <summary>
	/// Reply with an ErrorCode (field 1), two unsigned counters (fields 2 and 3), repeated nested
	/// SpActSecretBox messages (field 4) and a packed list of unsigned values (field 5).
	/// </summary>
	public sealed class SpActSecretInfoRes : IMessage
	{
		#region result
		private ErrorCode __result;
		private bool __resultSpecified;
		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}
		#endregion

		#region total_count
		private uint __total_count;
		private bool __total_countSpecified;
		public uint total_count
		{
			get
			{
				return __total_count;
			}
			set
			{
				__total_count = value;
				__total_countSpecified = true;
			}
		}
		public bool total_countSpecified
		{
			get
			{
				return __total_countSpecified;
			}
			set
			{
				__total_countSpecified = value;
			}
		}
		#endregion

		#region reset_count
		private uint __reset_count;
		private bool __reset_countSpecified;
		public uint reset_count
		{
			get
			{
				return __reset_count;
			}
			set
			{
				__reset_count = value;
				__reset_countSpecified = true;
			}
		}
		public bool reset_countSpecified
		{
			get
			{
				return __reset_countSpecified;
			}
			set
			{
				__reset_countSpecified = value;
			}
		}
		#endregion

		#region box_list
		/// <summary>
		/// Exposed only through a getter; callers change the returned list in place. An empty list
		/// counts as absent and nothing is written for it.
		/// </summary>
		public List<SpActSecretBox> box_list
		{
			get
			{
				return __box_list;
			}
		}
		public bool box_listSpecified
		{
			get
			{
				return __box_list.Count > 0;
			}
		}
		/// <summary>
		/// Created with the instance, so the list is never null and Count can be read without a
		/// check.
		/// </summary>
		private List<SpActSecretBox> __box_list = new List<SpActSecretBox>();
		#endregion

		#region total_taken_list
		public List<uint> total_taken_list
		{
			get
			{
				return __total_taken_list;
			}
		}
		public bool total_taken_listSpecified
		{
			get
			{
				return __total_taken_list.Count > 0;
			}
		}
		private List<uint> __total_taken_list = new List<uint>();
		/// <summary>
		/// Byte count of the packed list body, without tag or length prefix. CalculateSize fills it
		/// and WriteTo uses it as the length prefix, so the list must not change between sizing and
		/// writing.
		/// </summary>
		private int __total_taken_list__packed_size = 0;
		#endregion

		/// <summary>
		/// Tags 8, 16 and 24 are fields 1 to 3 as varints; 34 and 42 are fields 4 and 5 with the
		/// length-delimited wire type (4 &lt;&lt; 3 | 2 and 5 &lt;&lt; 3 | 2).
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (resultSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__result);
			}
			if (total_countSpecified)
			{
 				_output.WriteTag(16);
    			_output.WriteUInt32(__total_count);
			}
			if (reset_countSpecified)
			{
 				_output.WriteTag(24);
    			_output.WriteUInt32(__reset_count);
			}
			if (box_listSpecified)
			{
			    // Each box is written with its own tag and a length prefix taken from the child's
			    // cached GetSize, which this class's CalculateSize filled when it sized the child.
			    for (int i = 0; i < __box_list.Count; ++i)
			    {
 				    _output.WriteTag(34);
					_output.WriteLength(__box_list[i].GetSize());
    			    __box_list[i].WriteTo(_output);
			    }
			}
			if (total_taken_listSpecified)
			{
 				// The whole list goes out as one packed block: a single tag, one length, then the
 				// bare varints with no per-element tags.
 				_output.WriteTag(42);
    			_output.WriteLength(__total_taken_list__packed_size);

			    for (int i = 0; i < __total_taken_list.Count; ++i)
    			    _output.WriteUInt32(__total_taken_list[i]);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		/// <summary>
		/// Repeated and packed fields append on every occurrence, so reading into an instance that
		/// already holds items adds to them instead of replacing them.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);

			switch (_fid_)
			{
			case 1: 
				{
					result = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2: 
				{
					total_count = _input.ReadUInt32();
					break;
				}
			case 3: 
				{
					reset_count = _input.ReadUInt32();
					break;
				}
			case 4: 
				{
                    // Each occurrence of field 4 is one box; InternalReadFrom reads that box's
                    // length prefix and stops at its end, then the box is appended in wire order.
                    var value = new SpActSecretBox();
					value.InternalReadFrom(_input);
					box_list.Add(value);
					break;
				}
			case 5: 
				{
					// Field 5 is accepted in both encodings: a packed block read up to its byte
					// limit, or one unpacked varint per tag. Both append, so mixed input
					// concatenates in arrival order.
					if (_wire_ == WireFormat.WireType.LengthDelimited)
					{
						int _length_ = _input.ReadLength();
						long _limit_ = _input.Position + _length_;
						while(_input.Position < _limit_)
						{
						    var value = _input.ReadUInt32();
						    total_taken_list.Add(value);
						}
						break;
					}
					else
					{
						var value = _input.ReadUInt32();
						total_taken_list.Add(value);
						break;
					}
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			if (resultSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__result);
			}
			if (total_countSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt32Size(__total_count);
			}
			if (reset_countSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt32Size(__reset_count);
			}
			if (box_listSpecified)
			{
			    int size_of_box_list = 0;
                for (int i = 0; i < __box_list.Count; ++i)
			    {
			        var value = __box_list[i];
				    // Per box: one tag byte, the box's own size, and the varint width of that
				    // size. C# evaluates left to right, so GetSize sees the size CalculateSize has
				    // just cached in the child. A box of 5 bytes adds 1 + 5 + 1 = 7.
				    size_of_box_list += 1 + value.CalculateSize() + OutputStream.ComputeLengthSize(value.GetSize());
			    }
				_size += size_of_box_list;
			}
			if (total_taken_listSpecified)
			{
				// Reset before summing, because the field keeps the previous total between calls.
				__total_taken_list__packed_size = 0;
			    for (int i = 0; i < __total_taken_list.Count; ++i)
			    {
                    var value = __total_taken_list[i];
				    __total_taken_list__packed_size += OutputStream.ComputeUInt32Size(value);
			    }
			    // One tag byte, the body, and the width of the length prefix. Example: the list
			    // {1, 300} has a body of 1 + 2 = 3 bytes, so the field costs 1 + 3 + 1 = 5.
			    var size_of_total_taken_list = 1 + __total_taken_list__packed_size + OutputStream.ComputeLengthSize(__total_taken_list__packed_size);
				_size += size_of_total_taken_list;
			}
			return _size;
		}
	}

	/// <summary>
	/// Request with no fields, handled like SpActSecretInfoArg: no output, size 0, every read field
	/// skipped.
	/// </summary>
	public sealed class SpActSecretRollArg : IMessage
	{
		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);
			_input.SkipField(_wire_);
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			return _size;
		}
	}

	/// <summary>
	/// Reply with an ErrorCode (field 1) and two unsigned values (fields 2 and 3), all scalar
	/// varints.
	/// </summary>
	public sealed class SpActSecretRollRes : IMessage
	{
		#region result
		private ErrorCode __result;
		private bool __resultSpecified;
		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}
		#endregion

		#region box_id
		private uint __box_id;
		private bool __box_idSpecified;
		public uint box_id
		{
			get
			{
				return __box_id;
			}
			set
			{
				__box_id = value;
				__box_idSpecified = true;
			}
		}
		public bool box_idSpecified
		{
			get
			{
				return __box_idSpecified;
			}
			set
			{
				__box_idSpecified = value;
			}
		}
		#endregion

		#region luck_id
		private uint __luck_id;
		private bool __luck_idSpecified;
		public uint luck_id
		{
			get
			{
				return __luck_id;
			}
			set
			{
				__luck_id = value;
				__luck_idSpecified = true;
			}
		}
		public bool luck_idSpecified
		{
			get
			{
				return __luck_idSpecified;
			}
			set
			{
				__luck_idSpecified = value;
			}
		}
		#endregion

		/// <summary>
		/// Tag 24 is field 3 with varint wire type (3 &lt;&lt; 3 | 0); unset fields are omitted
		/// rather than written as 0.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (resultSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__result);
			}
			if (box_idSpecified)
			{
 				_output.WriteTag(16);
    			_output.WriteUInt32(__box_id);
			}
			if (luck_idSpecified)
			{
 				_output.WriteTag(24);
    			_output.WriteUInt32(__luck_id);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);

			switch (WireFormat.GetTagFieldNumber(_tag_))
			{
			case 1: 
				{
					result = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2: 
				{
					box_id = _input.ReadUInt32();
					break;
				}
			case 3: 
				{
					luck_id = _input.ReadUInt32();
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		/// <summary>
		/// Example: result 0, box_id 7 and luck_id 200 give (1 + 1) + (1 + 1) + (1 + 2) = 7,
		/// because 200 is above 127 and needs two varint bytes.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			if (resultSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__result);
			}
			if (box_idSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt32Size(__box_id);
			}
			if (luck_idSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt32Size(__luck_id);
			}
			return _size;
		}
	}

	/// <summary>
	/// Request carrying one unsigned value as field 1. If it is never assigned, nothing is sent and
	/// a reader sees total_idSpecified false rather than a 0.
	/// </summary>
	public sealed class SpActSecretTotalArg : IMessage
	{
		#region total_id
		private uint __total_id;
		private bool __total_idSpecified;
		public uint total_id
		{
			get
			{
				return __total_id;
			}
			set
			{
				__total_id = value;
				__total_idSpecified = true;
			}
		}
		public bool total_idSpecified
		{
			get
			{
				return __total_idSpecified;
			}
			set
			{
				__total_idSpecified = value;
			}
		}
		#endregion

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (total_idSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteUInt32(__total_id);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);

			switch (WireFormat.GetTagFieldNumber(_tag_))
			{
			case 1: 
				{
					total_id = _input.ReadUInt32();
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		/// <summary>
		/// A total_id assigned 0 still costs 2 bytes; only an unset one gives a size of 0.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			if (total_idSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt32Size(__total_id);
			}
			return _size;
		}
	}

	/// <summary>
	/// Reply with an ErrorCode (field 1) and an unsigned value (field 2).
	/// </summary>
	public sealed class SpActSecretTotalRes : IMessage
	{
		#region result
		private ErrorCode __result;
		private bool __resultSpecified;
		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}
		#endregion

		#region total_id
		private uint __total_id;
		private bool __total_idSpecified;
		public uint total_id
		{
			get
			{
				return __total_id;
			}
			set
			{
				__total_id = value;
				__total_idSpecified = true;
			}
		}
		public bool total_idSpecified
		{
			get
			{
				return __total_idSpecified;
			}
			set
			{
				__total_idSpecified = value;
			}
		}
		#endregion

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (resultSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__result);
			}
			if (total_idSpecified)
			{
 				_output.WriteTag(16);
    			_output.WriteUInt32(__total_id);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);

			switch (WireFormat.GetTagFieldNumber(_tag_))
			{
			case 1: 
				{
					result = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2: 
				{
					total_id = _input.ReadUInt32();
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			if (resultSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__result);
			}
			if (total_idSpecified)
			{
				_size += 1 + OutputStream.ComputeUInt32Size(__total_id);
			}
			return _size;
		}
	}

	/// <summary>
	/// Request with no fields: no output, size 0, every field read is skipped.
	/// </summary>
	public sealed class SpActSecretLogArg : IMessage
	{
		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);
			_input.SkipField(_wire_);
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			return _size;
		}
	}

	/// <summary>
	/// Reply with an ErrorCode (field 1) and repeated nested SpActSecretLog messages (field 2, tag
	/// 18 = 2 &lt;&lt; 3 | 2).
	/// </summary>
	public sealed class SpActSecretLogRes : IMessage
	{
		#region result
		private ErrorCode __result;
		private bool __resultSpecified;
		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}
		#endregion

		#region log
		public List<SpActSecretLog> log
		{
			get
			{
				return __log;
			}
		}
		public bool logSpecified
		{
			get
			{
				return __log.Count > 0;
			}
		}
		private List<SpActSecretLog> __log = new List<SpActSecretLog>();
		#endregion

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (resultSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__result);
			}
			if (logSpecified)
			{
			    // Each entry gets its own tag and a length prefix from the entry's cached size,
			    // which is only current if this message's CalculateSize ran after the entries last
			    // changed.
			    for (int i = 0; i < __log.Count; ++i)
			    {
 				    _output.WriteTag(18);
					_output.WriteLength(__log[i].GetSize());
    			    __log[i].WriteTo(_output);
			    }
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);

			switch (_fid_)
			{
			case 1: 
				{
					result = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2: 
				{
                    // Each occurrence of field 2 is one entry read within its own length prefix
                    // and appended in wire order.
                    var value = new SpActSecretLog();
					value.InternalReadFrom(_input);
					log.Add(value);
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			if (resultSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__result);
			}
			if (logSpecified)
			{
			    int size_of_log = 0;
                for (int i = 0; i < __log.Count; ++i)
			    {
			        var value = __log[i];
				    // One tag byte plus the entry's size, computed and cached first, plus the
				    // width of its length prefix.
				    size_of_log += 1 + value.CalculateSize() + OutputStream.ComputeLengthSize(value.GetSize());
			    }
				_size += size_of_log;
			}
			return _size;
		}
	}

	/// <summary>
	/// Request carrying repeated nested SpActSecretAddBox messages as field 1 (tag 10 = 1 &lt;&lt;
	/// 3 | 2); it has no other fields.
	/// </summary>
	public sealed class SpActSecretAddBoxArg : IMessage
	{
		#region box_info
		public List<SpActSecretAddBox> box_info
		{
			get
			{
				return __box_info;
			}
		}
		public bool box_infoSpecified
		{
			get
			{
				return __box_info.Count > 0;
			}
		}
		private List<SpActSecretAddBox> __box_info = new List<SpActSecretAddBox>();
		#endregion

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (box_infoSpecified)
			{
			    for (int i = 0; i < __box_info.Count; ++i)
			    {
 				    _output.WriteTag(10);
					_output.WriteLength(__box_info[i].GetSize());
    			    __box_info[i].WriteTo(_output);
			    }
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);

			switch (_fid_)
			{
			case 1: 
				{
                    // Items are appended, so reading into an instance that already holds items
                    // adds to them.
                    var value = new SpActSecretAddBox();
					value.InternalReadFrom(_input);
					box_info.Add(value);
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		/// <summary>
		/// The size is the sum of per-item entries; with no items it is 0 and WriteTo writes
		/// nothing.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			if (box_infoSpecified)
			{
			    int size_of_box_info = 0;
                for (int i = 0; i < __box_info.Count; ++i)
			    {
			        var value = __box_info[i];
				    size_of_box_info += 1 + value.CalculateSize() + OutputStream.ComputeLengthSize(value.GetSize());
			    }
				_size += size_of_box_info;
			}
			return _size;
		}
	}

	/// <summary>
	/// Reply holding only an ErrorCode as field 1.
	/// </summary>
	public sealed class SpActSecretAddBoxRes : IMessage
	{
		#region result
		private ErrorCode __result;
		private bool __resultSpecified;
		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}
		#endregion

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (resultSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__result);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);

			switch (WireFormat.GetTagFieldNumber(_tag_))
			{
			case 1: 
				{
					result = (ErrorCode)_input.ReadEnum();
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		/// <summary>
		/// For ErrorCode values 0 to 127 this comes to 2 bytes: one tag byte and one value byte.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			if (resultSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__result);
			}
			return _size;
		}
	}

	/// <summary>
	/// Request with no fields: no output, size 0, every field read is skipped.
	/// </summary>
	public sealed class SpActSecretResetArg : IMessage
	{
		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);
			int _fid_ = WireFormat.GetTagFieldNumber(_tag_);
			_input.SkipField(_wire_);
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		public int CalculateSize()
		{
			_size = 0;
			return _size;
		}
	}

	/// <summary>
	/// Reply holding only an ErrorCode as field 1, written with tag 8 when resultSpecified is true.
	/// </summary>
	public sealed class SpActSecretResetRes : IMessage
	{
		#region result
		private ErrorCode __result;
		private bool __resultSpecified;
		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}
		#endregion

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)	CalculateSize();
			if (resultSpecified)
			{
 				_output.WriteTag(8);
    			_output.WriteEnum((int)__result);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint _tag_;
			while ((_tag_ = _input.ReadTag()) != 0)
				ReadOneField(_input, _tag_);
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _length_ = _input.ReadLength();
			long _limit_ = _input.Position + _length_;
			while(_input.Position < _limit_)
			{
				var _tag_ = _input.ReadTag();
				ReadOneField(_input, _tag_);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag_)
		{
			WireFormat.WireType _wire_ = WireFormat.GetTagWireType(_tag_);

			switch (WireFormat.GetTagFieldNumber(_tag_))
			{
			case 1: 
				{
					result = (ErrorCode)_input.ReadEnum();
					break;
				}
			default:
				_input.SkipField(_wire_);
				break;
			}
		}

		private int _size = 0;
		public int GetSize() { return _size; }

		/// <summary>
		/// Returns 0 when result was never assigned or its flag was cleared, and WriteTo then
		/// writes nothing.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			if (resultSpecified)
			{
				_size += 1 + OutputStream.ComputeEnumSize((int)__result);
			}
			return _size;
		}
	}

}
