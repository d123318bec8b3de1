/*
 * Wire message with five optional varint fields plus two repeated fields that are written packed.
 * Field 1 is a 64-bit value and fields 2 to 5 are unsigned 32-bit values, while field 6 holds
 * unsigned ints and field 7 holds doubles. CalculateSize must run before WriteTo emits the lists,
 * because it stores each list's packed byte count, which WriteTo uses as the length prefix.
 * Reading accepts a list either packed or as single values and appends to it, and skips unknown
 * field numbers.
 */
namespace TALNEVEX
{
	public sealed class FightSpriteInfo : Onemore.Protobuf.IMessage
	{
		private ulong __Uid;
		private bool __UidSpecified;
		private uint __SpriteID;
		private bool __SpriteIDSpecified;
		private uint __BreakNum;
		private bool __BreakNumSpecified;
		private uint __EvolutionLevel;
		private bool __EvolutionLevelSpecified;
		private uint __PowerPoint;
		private bool __PowerPointSpecified;
		private System.Collections.Generic.List<uint> __AttrID = new System.Collections.Generic.List<uint>();
		/// <summary>
		/// Byte count of the packed AttrID values, set only by CalculateSize and only when the list
		/// is non-empty.
		/// </summary>
		private int __AttrID__packed_size;
		private System.Collections.Generic.List<double> __AddValue = new System.Collections.Generic.List<double>();
		/// <summary>
		/// The same count for AddValue; a double takes 8 bytes in the protobuf wire format, so this
		/// is eight times the count.
		/// </summary>
		private int __AddValue__packed_size;
		private int _size;

		public ulong Uid
		{
			get
			{
				return __Uid;
			}
			set
			{
				__Uid = value;
				__UidSpecified = true;
			}
		}

		public bool UidSpecified
		{
			get
			{
				return __UidSpecified;
			}
			set
			{
				__UidSpecified = value;
			}
		}

		public uint SpriteID
		{
			get
			{
				return __SpriteID;
			}
			set
			{
				__SpriteID = value;
				__SpriteIDSpecified = true;
			}
		}

		public bool SpriteIDSpecified
		{
			get
			{
				return __SpriteIDSpecified;
			}
			set
			{
				__SpriteIDSpecified = value;
			}
		}

		public uint BreakNum
		{
			get
			{
				return __BreakNum;
			}
			set
			{
				__BreakNum = value;
				__BreakNumSpecified = true;
			}
		}

		public bool BreakNumSpecified
		{
			get
			{
				return __BreakNumSpecified;
			}
			set
			{
				__BreakNumSpecified = value;
			}
		}

		public uint EvolutionLevel
		{
			get
			{
				return __EvolutionLevel;
			}
			set
			{
				__EvolutionLevel = value;
				__EvolutionLevelSpecified = true;
			}
		}

		public bool EvolutionLevelSpecified
		{
			get
			{
				return __EvolutionLevelSpecified;
			}
			set
			{
				__EvolutionLevelSpecified = value;
			}
		}

		public uint PowerPoint
		{
			get
			{
				return __PowerPoint;
			}
			set
			{
				__PowerPoint = value;
				__PowerPointSpecified = true;
			}
		}

		public bool PowerPointSpecified
		{
			get
			{
				return __PowerPointSpecified;
			}
			set
			{
				__PowerPointSpecified = value;
			}
		}

		public System.Collections.Generic.List<uint> AttrID
		{
			get
			{
				return __AttrID;
			}
		}

		/// <summary>
		/// An empty list counts as absent and writes nothing.
		/// </summary>
		public bool AttrIDSpecified
		{
			get
			{
				return __AttrID.Count > 0;
			}
		}

		public System.Collections.Generic.List<double> AddValue
		{
			get
			{
				return __AddValue;
			}
		}

		public bool AddValueSpecified
		{
			get
			{
				return __AddValue.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// Only a zero cached size triggers a recount, so after editing a list on a sized
			// message, call CalculateSize first or the length prefix and the bytes written will
			// disagree.
			if (_size == 0)
			{
				CalculateSize();
			}

			if (UidSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt64(__Uid);
			}

			if (SpriteIDSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__SpriteID);
			}

			if (BreakNumSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__BreakNum);
			}

			if (EvolutionLevelSpecified)
			{
				_output.WriteTag(32u);
				_output.WriteUInt32(__EvolutionLevel);
			}

			if (PowerPointSpecified)
			{
				_output.WriteTag(40u);
				_output.WriteUInt32(__PowerPoint);
			}

			if (AttrIDSpecified)
			{
				// Tag 50 is field 6 with wire type 2: one tag, one length, then every value as a
				// bare varint.
				_output.WriteTag(50u);
				_output.WriteLength(__AttrID__packed_size);
				for (int i = 0; i < __AttrID.Count; i++)
				{
					_output.WriteUInt32(__AttrID[i]);
				}
			}

			if (AddValueSpecified)
			{
				// Tag 58 is field 7 in the same layout, followed by 8-byte doubles.
				_output.WriteTag(58u);
				_output.WriteLength(__AddValue__packed_size);
				for (int i = 0; i < __AddValue.Count; i++)
				{
					_output.WriteDouble(__AddValue[i]);
				}
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
			while ((tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit)
			{
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber)
			{
				case 1:
					// Uid is read as a 64-bit varint, the only field here wider than 32 bits.
					Uid = _input.ReadUInt64();
					break;
				case 2:
					SpriteID = _input.ReadUInt32();
					break;
				case 3:
					BreakNum = _input.ReadUInt32();
					break;
				case 4:
					EvolutionLevel = _input.ReadUInt32();
					break;
				case 5:
					PowerPoint = _input.ReadUInt32();
					break;
				case 6:
					// Packed form: values are read until the declared length is used up; otherwise
					// the tag carries a single value.
					if (wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
					{
						int lenAttrID = _input.ReadLength();
						long limitAttrID = _input.Position + lenAttrID;
						while (_input.Position < limitAttrID)
						{
							__AttrID.Add(_input.ReadUInt32());
						}
					}
					else
					{
						// Unpacked form, one value per tag; both forms append to the same list, so
						// a list can be assembled from several occurrences.
						__AttrID.Add(_input.ReadUInt32());
					}
					break;
				case 7:
					if (wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
					{
						int lenAddValue = _input.ReadLength();
						long limitAddValue = _input.Position + lenAddValue;
						while (_input.Position < limitAddValue)
						{
							__AddValue.Add(_input.ReadDouble());
						}
					}
					else
					{
						__AddValue.Add(_input.ReadDouble());
					}
					break;
				default:
					_input.SkipField(wireType);
					// Unknown field numbers are skipped by wire type, leaving the lists untouched.
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		public int CalculateSize()
		{
			_size = 0;

			if (UidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__Uid);
			}

			if (SpriteIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__SpriteID);
			}

			if (BreakNumSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__BreakNum);
			}

			if (EvolutionLevelSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__EvolutionLevel);
			}

			if (PowerPointSpecified)
			{
				// Each scalar is 1 tag byte plus its varint; e.g. PowerPoint 1500 costs 1 + 2 = 3.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__PowerPoint);
			}

			if (AttrIDSpecified)
			{
				__AttrID__packed_size = 0;
				for (int i = 0; i < __AttrID.Count; i++)
				{
					// Example: AttrID [1, 300] packs to 1 + 2 = 3 bytes, and the field costs 1 tag
					// + 1 length + 3 = 5.
					__AttrID__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(__AttrID[i]);
				}
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(__AttrID__packed_size) + __AttrID__packed_size;
			}

			if (AddValueSpecified)
			{
				__AddValue__packed_size = 0;
				for (int i = 0; i < __AddValue.Count; i++)
				{
					__AddValue__packed_size += Onemore.Protobuf.OutputStream.ComputeDoubleSize(__AddValue[i]);
				}
				// Example: AddValue [0.5, 2.0] packs to 16 bytes, so the field costs 1 + 1 + 16 =
				// 18.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(__AddValue__packed_size) + __AddValue__packed_size;
			}

			return _size;
		}
	}
}
