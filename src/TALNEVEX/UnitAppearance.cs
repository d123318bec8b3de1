/*
 * Describes how a unit appears. Its ID, type number and name are fields 1 to 3, and nested
 * OutLook, SpriteInfo, PetSingle and UnitAppearanceCharm messages are fields 4 to 7. The three
 * scalar fields carry flags that their setters raise. Each nested field counts as present when it
 * is not null, and the sprites count as present when the list holds at least one entry.
 * CalculateSize walks the fields in the same order as WriteTo and caches each nested message's
 * size, which WriteTo then reads through GetSize for the length prefixes. Unknown field numbers
 * are skipped on read.
 */
namespace TALNEVEX
{
	public sealed class UnitAppearance : Onemore.Protobuf.IMessage
	{
		private ulong __uID;
		private bool __uIDSpecified;
		private uint __unitType;
		private bool __unitTypeSpecified;
		/// <summary>
		/// The name starts empty rather than null, but it is not sent until the setter marks it
		/// specified.
		/// </summary>
		private string __unitName = string.Empty;
		private bool __unitNameSpecified;
		private OutLook __outlook;
		private System.Collections.Generic.List<SpriteInfo> __sprites = new System.Collections.Generic.List<SpriteInfo>();
		private PetSingle __pet;
		private UnitAppearanceCharm __CharmShow;
		private int _size;

		public ulong uID
		{
			get
			{
				return __uID;
			}
			set
			{
				__uID = value;
				__uIDSpecified = true;
			}
		}

		public bool uIDSpecified
		{
			get
			{
				return __uIDSpecified;
			}
			set
			{
				__uIDSpecified = value;
			}
		}

		public uint unitType
		{
			get
			{
				return __unitType;
			}
			set
			{
				__unitType = value;
				__unitTypeSpecified = true;
			}
		}

		public bool unitTypeSpecified
		{
			get
			{
				return __unitTypeSpecified;
			}
			set
			{
				__unitTypeSpecified = value;
			}
		}

		public string unitName
		{
			get
			{
				return __unitName;
			}
			set
			{
				__unitName = value;
				__unitNameSpecified = true;
			}
		}

		public bool unitNameSpecified
		{
			get
			{
				return __unitNameSpecified;
			}
			set
			{
				__unitNameSpecified = value;
			}
		}

		public OutLook outlook
		{
			get
			{
				return __outlook;
			}
			set
			{
				__outlook = value;
			}
		}

		public bool outlookSpecified
		{
			get
			{
				return __outlook != null;
			}
		}

		/// <summary>
		/// There is no setter, so callers fill or clear this one list, and reading appends to it.
		/// </summary>
		public System.Collections.Generic.List<SpriteInfo> sprites
		{
			get
			{
				return __sprites;
			}
		}

		public bool spritesSpecified
		{
			get
			{
				return __sprites.Count > 0;
			}
		}

		public PetSingle pet
		{
			get
			{
				return __pet;
			}
			set
			{
				__pet = value;
			}
		}

		public bool petSpecified
		{
			get
			{
				return __pet != null;
			}
		}

		public UnitAppearanceCharm CharmShow
		{
			get
			{
				return __CharmShow;
			}
			set
			{
				__CharmShow = value;
			}
		}

		public bool CharmShowSpecified
		{
			get
			{
				return __CharmShow != null;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			// A uID explicitly set to 0 is still written, since only the flag is tested.
			if (uIDSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt64(__uID);
			}

			if (unitTypeSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__unitType);
			}

			if (unitNameSpecified)
			{
				// Tag 26 is field 3 with the length-delimited wire type (3 << 3 | 2).
				_output.WriteTag(26u);
				_output.WriteString(__unitName);
			}

			if (outlookSpecified)
			{
				_output.WriteTag(34u);
				_output.WriteLength(__outlook.GetSize());
				__outlook.WriteTo(_output);
			}

			if (spritesSpecified)
			{
				// Each sprite is written as its own tag 42 plus a length-prefixed body, so three
				// sprites give three separate entries of field 5.
				for (int i = 0; i < __sprites.Count; i++)
				{
					_output.WriteTag(42u);
					_output.WriteLength(__sprites[i].GetSize());
					__sprites[i].WriteTo(_output);
				}
			}

			if (petSpecified)
			{
				_output.WriteTag(50u);
				_output.WriteLength(__pet.GetSize());
				__pet.WriteTo(_output);
			}

			if (CharmShowSpecified)
			{
				_output.WriteTag(58u);
				_output.WriteLength(__CharmShow.GetSize());
				__CharmShow.WriteTo(_output);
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
					uID = _input.ReadUInt64();
					break;
				case 2:
					unitType = _input.ReadUInt32();
					break;
				case 3:
					unitName = _input.ReadString();
					break;
				case 4:
					// A repeated field 4 merges into the existing OutLook, and fields 6 and 7
					// below do the same.
					if (__outlook == null)
					{
						__outlook = new OutLook();
					}
					__outlook.InternalReadFrom(_input);
					break;
				case 5:
					// Every field 5 occurrence creates a new SpriteInfo, so sprites that are read
					// pile onto any already in the list.
					var newsprites = new SpriteInfo();
					newsprites.InternalReadFrom(_input);
					__sprites.Add(newsprites);
					break;
				case 6:
					if (__pet == null)
					{
						__pet = new PetSingle();
					}
					__pet.InternalReadFrom(_input);
					break;
				case 7:
					if (__CharmShow == null)
					{
						__CharmShow = new UnitAppearanceCharm();
					}
					__CharmShow.InternalReadFrom(_input);
					break;
				default:
					_input.SkipField(wireType);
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

			if (uIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__uID);
			}

			if (unitTypeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__unitType);
			}

			if (unitNameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__unitName);
			}

			if (outlookSpecified)
			{
				int size = __outlook.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (spritesSpecified)
			{
				// Each sprite adds its own tag byte, length prefix and body, so sprites of 4 and 6
				// bytes add (1+1+4)+(1+1+6) = 14.
				for (int i = 0; i < __sprites.Count; i++)
				{
					int size = __sprites[i].CalculateSize();
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			if (petSpecified)
			{
				int size = __pet.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (CharmShowSpecified)
			{
				int size = __CharmShow.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			return _size;
		}
	}
}
