/*
 * Two message classes convert themselves to and from a protobuf-style wire format: MechaInfoRecord
 * holds an optional uint and a repeated list of MechaOne, and MechaOne holds five optional uints
 * plus a packed uint list. Each scalar pairs its value with a Specified flag raised by its setter,
 * and a list counts as present when non-empty. CalculateSize caches _size, each nested MechaOne's
 * size and the packed list's byte count, and WriteTo's length prefixes come only from those cached
 * numbers. Reading merges into the existing object, appending to lists and overwriting scalars.
 */
namespace TALNEVEX
{
	using Onemore.Protobuf;
	using System.Collections.Generic;

	/// <summary>
	/// Field 1 is an optional uint; field 2 is a repeated nested MechaOne, written as separate
	/// length-prefixed elements.
	/// </summary>
	public sealed class MechaInfoRecord : IMessage
	{
		public MechaInfoRecord()
		{
		}

		public uint inFight
		{
			get
			{
				return this.__inFight;
			}
			set
			{
				this.__inFight = value;
				// Any assignment, including 0, marks inFight as present.
				this.__inFightSpecified = true;
			}
		}

		public bool inFightSpecified
		{
			get
			{
				return this.__inFightSpecified;
			}
			set
			{
				this.__inFightSpecified = value;
			}
		}

		public List<MechaOne> allMecha
		{
			get
			{
				return this.__allMecha;
			}
		}

		public bool allMechaSpecified
		{
			get
			{
				return this.__allMecha.Count > 0;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			// A zero size means unsized and triggers CalculateSize. A nonzero cached size is
			// reused even if fields changed since it was computed.
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool inFightSpecified = this.inFightSpecified;
			if (inFightSpecified)
			{
				_output.WriteTag(8U);
				_output.WriteUInt32(this.__inFight);
			}
			bool allMechaSpecified = this.allMechaSpecified;
			if (allMechaSpecified)
			{
				for (int i = 0; i < this.__allMecha.Count; i++)
				{
					// Tag 18 is field 2, length-delimited (2 << 3 | 2). The length that follows is
					// the child's cached size from CalculateSize.
					_output.WriteTag(18U);
					_output.WriteLength(this.__allMecha[i].GetSize());
					this.__allMecha[i].WriteTo(_output);
				}
			}
		}

		/// <summary>
		/// Top-level reader: loops until ReadTag yields 0, merging fields into this object.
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
			// Nested reader used for each MechaOne. The length prefix marks where this element
			// ends, so the parent continues right after it.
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
					_input.SkipField(tagWireType);
				}
				else
				{
					// Each field 2 tag adds one element; existing elements are kept.
					MechaOne mechaOne = new MechaOne();
					mechaOne.InternalReadFrom(_input);
					this.allMecha.Add(mechaOne);
				}
			}
			else
			{
				this.inFight = _input.ReadUInt32();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			bool inFightSpecified = this.inFightSpecified;
			if (inFightSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__inFight);
			}
			bool allMechaSpecified = this.allMechaSpecified;
			if (allMechaSpecified)
			{
				int total = 0;
				for (int i = 0; i < this.__allMecha.Count; i++)
				{
					MechaOne mechaOne = this.__allMecha[i];
					int size = mechaOne.CalculateSize();
					// A MechaOne with mechaID 7 and level 130 has a body of (1 + 1) + (1 + 2) = 5,
					// so the list grows by 1 + 5 + 1 = 7 bytes.
					total += 1 + size + OutputStream.ComputeLengthSize(mechaOne.GetSize());
				}
				this._size += total;
			}
			return this._size;
		}

		private List<MechaOne> __allMecha = new List<MechaOne>();

		private uint __inFight;

		private bool __inFightSpecified;

		private int _size;
	}

	/// <summary>
	/// Five optional uints at fields 1 to 5 and a repeated uint list at field 6 that is always
	/// written packed.
	/// </summary>
	public sealed class MechaOne : IMessage
	{
		public MechaOne()
		{
		}

		public uint mechaID
		{
			get
			{
				return this.__mechaID;
			}
			set
			{
				this.__mechaID = value;
				this.__mechaIDSpecified = true;
			}
		}

		public bool mechaIDSpecified
		{
			get
			{
				return this.__mechaIDSpecified;
			}
			set
			{
				this.__mechaIDSpecified = value;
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

		public uint smallLevel
		{
			get
			{
				return this.__smallLevel;
			}
			set
			{
				this.__smallLevel = value;
				this.__smallLevelSpecified = true;
			}
		}

		public bool smallLevelSpecified
		{
			get
			{
				return this.__smallLevelSpecified;
			}
			set
			{
				this.__smallLevelSpecified = value;
			}
		}

		public uint chooseSkin
		{
			get
			{
				return this.__chooseSkin;
			}
			set
			{
				this.__chooseSkin = value;
				this.__chooseSkinSpecified = true;
			}
		}

		public bool chooseSkinSpecified
		{
			get
			{
				return this.__chooseSkinSpecified;
			}
			set
			{
				this.__chooseSkinSpecified = value;
			}
		}

		public uint err_activeSkins
		{
			get
			{
				return this.__err_activeSkins;
			}
			set
			{
				this.__err_activeSkins = value;
				this.__err_activeSkinsSpecified = true;
			}
		}

		public bool err_activeSkinsSpecified
		{
			get
			{
				return this.__err_activeSkinsSpecified;
			}
			set
			{
				this.__err_activeSkinsSpecified = value;
			}
		}

		public List<uint> activeSkins
		{
			get
			{
				return this.__activeSkins;
			}
		}

		public bool activeSkinsSpecified
		{
			get
			{
				return this.__activeSkins.Count > 0;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			bool sizeUnknown = this._size == 0;
			if (sizeUnknown)
			{
				this.CalculateSize();
			}
			bool mechaIDSpecified = this.mechaIDSpecified;
			if (mechaIDSpecified)
			{
				_output.WriteTag(8U);
				_output.WriteUInt32(this.__mechaID);
			}
			bool levelSpecified = this.levelSpecified;
			if (levelSpecified)
			{
				_output.WriteTag(16U);
				_output.WriteUInt32(this.__level);
			}
			bool smallLevelSpecified = this.smallLevelSpecified;
			if (smallLevelSpecified)
			{
				_output.WriteTag(24U);
				_output.WriteUInt32(this.__smallLevel);
			}
			bool chooseSkinSpecified = this.chooseSkinSpecified;
			if (chooseSkinSpecified)
			{
				// Tags 32 and 40 are fields 4 and 5 as varints: 4 << 3 and 5 << 3.
				_output.WriteTag(32U);
				_output.WriteUInt32(this.__chooseSkin);
			}
			bool err_activeSkinsSpecified = this.err_activeSkinsSpecified;
			if (err_activeSkinsSpecified)
			{
				_output.WriteTag(40U);
				_output.WriteUInt32(this.__err_activeSkins);
			}
			bool activeSkinsSpecified = this.activeSkinsSpecified;
			if (activeSkinsSpecified)
			{
				// Tag 50 is field 6, length-delimited (6 << 3 | 2). One length for the whole list
				// follows, then the bare varints.
				_output.WriteTag(50U);
				_output.WriteLength(this.__activeSkins__packed_size);
				for (int i = 0; i < this.__activeSkins.Count; i++)
				{
					_output.WriteUInt32(this.__activeSkins[i]);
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
			// Maps field numbers 1 to 6. A scalar tag seen twice keeps the last value.
			switch (field)
			{
			case 1:
				this.mechaID = _input.ReadUInt32();
				break;
			case 2:
				this.level = _input.ReadUInt32();
				break;
			case 3:
				this.smallLevel = _input.ReadUInt32();
				break;
			case 4:
				this.chooseSkin = _input.ReadUInt32();
				break;
			case 5:
				this.err_activeSkins = _input.ReadUInt32();
				break;
			case 6:
			{
				// Packed blocks and single unpacked values are both accepted, and values append in
				// stream order.
				bool isPacked = tagWireType == WireFormat.WireType.LengthDelimited;
				if (isPacked)
				{
					int length = _input.ReadLength();
					long end = _input.Position + (long)length;
					while (_input.Position < end)
					{
						uint item = _input.ReadUInt32();
						this.activeSkins.Add(item);
					}
				}
				else
				{
					uint item2 = _input.ReadUInt32();
					this.activeSkins.Add(item2);
				}
				break;
			}
			default:
				// Unknown fields are skipped by wire type and are lost when the object is written
				// again.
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
			bool mechaIDSpecified = this.mechaIDSpecified;
			if (mechaIDSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__mechaID);
			}
			bool levelSpecified = this.levelSpecified;
			if (levelSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__level);
			}
			bool smallLevelSpecified = this.smallLevelSpecified;
			if (smallLevelSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__smallLevel);
			}
			bool chooseSkinSpecified = this.chooseSkinSpecified;
			if (chooseSkinSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__chooseSkin);
			}
			bool err_activeSkinsSpecified = this.err_activeSkinsSpecified;
			if (err_activeSkinsSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__err_activeSkins);
			}
			bool activeSkinsSpecified = this.activeSkinsSpecified;
			if (activeSkinsSpecified)
			{
				int total = 0;
				this.__activeSkins__packed_size = 0;
				for (int i = 0; i < this.__activeSkins.Count; i++)
				{
					uint value = this.__activeSkins[i];
					this.__activeSkins__packed_size += OutputStream.ComputeUInt32Size(value);
				}
				// For activeSkins {2, 200, 70000} the payload is 1 + 2 + 3 = 6, so the field adds
				// 1 tag byte + 1 length byte + 6 = 8.
				total = 1 + this.__activeSkins__packed_size + OutputStream.ComputeLengthSize(this.__activeSkins__packed_size);
				this._size += total;
			}
			return this._size;
		}

		private List<uint> __activeSkins = new List<uint>();

		private uint __mechaID;

		private bool __mechaIDSpecified;

		private uint __level;

		private bool __levelSpecified;

		private uint __smallLevel;

		private bool __smallLevelSpecified;

		private uint __chooseSkin;

		private bool __chooseSkinSpecified;

		private uint __err_activeSkins;

		private bool __err_activeSkinsSpecified;

		/// <summary>
		/// Payload byte count of activeSkins. Only CalculateSize writes it, and WriteTo uses it as
		/// the length prefix.
		/// </summary>
		private int __activeSkins__packed_size;

		/// <summary>
		/// Cached encoded size. It is 0 until computed, and stays 0 when nothing is present, in
		/// which case WriteTo recomputes it on every call.
		/// </summary>
		private int _size;
	}
}
