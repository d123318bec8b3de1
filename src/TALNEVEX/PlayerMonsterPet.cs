/*
 * Message with four optional unsigned values about a carried monster and combo skill, plus a
 * repeated list of nested FollowerMonsterPB entries. The scalars use presence flags set by their
 * setters, while the list counts as present whenever it has items. WriteTo emits fields 1 to 5 in
 * order, writing each list entry as its own length-prefixed field 5 after CalculateSize has
 * refreshed every entry's cached size. Reading appends one entry per field 5 occurrence and
 * assigns scalars through the setters.
 */
namespace TALNEVEX
{
	public sealed class PlayerMonsterPet : Onemore.Protobuf.IMessage
	{
		private uint __carry_monster;
		private bool __carry_monsterSpecified;
		private uint __carry_monster_star;
		private bool __carry_monster_starSpecified;
		private uint __carry_combo_skill;
		private bool __carry_combo_skillSpecified;
		private uint __carry_combo_star;
		private bool __carry_combo_starSpecified;
		/// <summary>
		/// Exposed only through a getter, so callers add and remove entries in place. The list is
		/// created here and never replaced.
		/// </summary>
		private System.Collections.Generic.List<FollowerMonsterPB> __monster = new System.Collections.Generic.List<FollowerMonsterPB>();
		/// <summary>
		/// Total length from the last CalculateSize, which a parent uses as this message's length
		/// prefix.
		/// </summary>
		private int _size;

		public uint carry_monster
		{
			get
			{
				return __carry_monster;
			}
			set
			{
				__carry_monster = value;
				__carry_monsterSpecified = true;
			}
		}

		public bool carry_monsterSpecified
		{
			get
			{
				return __carry_monsterSpecified;
			}
			set
			{
				__carry_monsterSpecified = value;
			}
		}

		public uint carry_monster_star
		{
			get
			{
				return __carry_monster_star;
			}
			set
			{
				__carry_monster_star = value;
				__carry_monster_starSpecified = true;
			}
		}

		public bool carry_monster_starSpecified
		{
			get
			{
				return __carry_monster_starSpecified;
			}
			set
			{
				__carry_monster_starSpecified = value;
			}
		}

		public uint carry_combo_skill
		{
			get
			{
				return __carry_combo_skill;
			}
			set
			{
				__carry_combo_skill = value;
				__carry_combo_skillSpecified = true;
			}
		}

		public bool carry_combo_skillSpecified
		{
			get
			{
				return __carry_combo_skillSpecified;
			}
			set
			{
				__carry_combo_skillSpecified = value;
			}
		}

		public uint carry_combo_star
		{
			get
			{
				return __carry_combo_star;
			}
			set
			{
				__carry_combo_star = value;
				__carry_combo_starSpecified = true;
			}
		}

		public bool carry_combo_starSpecified
		{
			get
			{
				return __carry_combo_starSpecified;
			}
			set
			{
				__carry_combo_starSpecified = value;
			}
		}

		public System.Collections.Generic.List<FollowerMonsterPB> monster
		{
			get
			{
				return __monster;
			}
		}

		public bool monsterSpecified
		{
			get
			{
				return __monster.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (carry_monsterSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__carry_monster);
			}

			if (carry_monster_starSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__carry_monster_star);
			}

			if (carry_combo_skillSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__carry_combo_skill);
			}

			if (carry_combo_starSpecified)
			{
				// Tag 32 is field 4 as a varint; tag 42 below is field 5, length-delimited.
				_output.WriteTag(32u);
				_output.WriteUInt32(__carry_combo_star);
			}

			if (monsterSpecified)
			{
				for (int i = 0; i < __monster.Count; i++)
				{
					_output.WriteTag(42u);
					// The entry's GetSize returns the size cached by the CalculateSize pass, so
					// the prefix matches the bytes that follow.
					_output.WriteLength(__monster[i].GetSize());
					__monster[i].WriteTo(_output);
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
					carry_monster = _input.ReadUInt32();
					break;
				case 2:
					carry_monster_star = _input.ReadUInt32();
					break;
				case 3:
					carry_combo_skill = _input.ReadUInt32();
					break;
				case 4:
					carry_combo_star = _input.ReadUInt32();
					break;
				case 5:
					// Each occurrence creates a fresh entry and appends it, keeping wire order;
					// nothing is merged.
					var newmonster = new FollowerMonsterPB();
					newmonster.InternalReadFrom(_input);
					__monster.Add(newmonster);
					break;
				default:
					// Unknown fields are skipped by wire type.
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

			if (carry_monsterSpecified)
			{
				// Each flagged scalar adds a tag byte plus the value's varint, so a carry_monster
				// of 1000 adds 1 + 2 = 3.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__carry_monster);
			}

			if (carry_monster_starSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__carry_monster_star);
			}

			if (carry_combo_skillSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__carry_combo_skill);
			}

			if (carry_combo_starSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__carry_combo_star);
			}

			if (monsterSpecified)
			{
				for (int i = 0; i < __monster.Count; i++)
				{
					int size = __monster[i].CalculateSize();
					// Each entry adds its tag, length varint and body, so entries of 4 and 10
					// bytes add (1+1+4) + (1+1+10) = 18.
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			return _size;
		}
	}
}
