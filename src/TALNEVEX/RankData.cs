/*
 * Ranking entry message with seventeen fields: role identity and names, rank, profession, guild,
 * time, social counts, region ids, a friend flag, nested server info, a title, nested battle-pass
 * data and a float damage. Scalar and string fields keep explicit presence flags set by their
 * setters. Nested messages count as present when non-null, and the repeated role names when the
 * list is non-empty. CalculateSize must run before WriteTo for nested length prefixes to be right,
 * and WriteTo ensures this only while the cached size is zero.
 */
namespace TALNEVEX
{
	public sealed class RankData : Onemore.Protobuf.IMessage
	{
		private ulong __RoleId;
		private bool __RoleIdSpecified;
		/// <summary>
		/// Initialised to empty, so an unset name reads as an empty string, not null. The flag, not
		/// emptiness, decides whether it is sent.
		/// </summary>
		private string __RoleName = string.Empty;
		private bool __RoleNameSpecified;
		private uint __Rank;
		private bool __RankSpecified;
		private uint __profession;
		private bool __professionSpecified;
		private string __guildname = string.Empty;
		private bool __guildnameSpecified;
		private uint __time;
		private bool __timeSpecified;
		/// <summary>
		/// Repeated string list with no flag: presence is Count &gt; 0, and the getter never
		/// replaces the list.
		/// </summary>
		private System.Collections.Generic.List<string> __RoleNames = new System.Collections.Generic.List<string>();
		private uint __charm;
		private bool __charmSpecified;
		private uint __likednum;
		private bool __likednumSpecified;
		private uint __flowercount;
		private bool __flowercountSpecified;
		private uint __regionlargeid;
		private bool __regionlargeidSpecified;
		private uint __regionsmallid;
		private bool __regionsmallidSpecified;
		private bool __isfriend;
		private bool __isfriendSpecified;
		/// <summary>
		/// Nested messages have no flag field; a null reference means the field is absent.
		/// </summary>
		private ServerInfo __serverinfo;
		private uint __titleID;
		private bool __titleIDSpecified;
		private BattlePassRankData __battle_pass;
		/// <summary>
		/// The float is sent as a fixed 4-byte value under wire type 5, not as a varint.
		/// </summary>
		private float __damage;
		private bool __damageSpecified;
		/// <summary>
		/// Total length cached by CalculateSize; GetSize returns it as it is.
		/// </summary>
		private int _size;

		public ulong RoleId
		{
			get
			{
				return __RoleId;
			}
			set
			{
				__RoleId = value;
				// Setters raise the presence flag, so assigning 0 still sends the field. Only the
				// Specified setter can clear it.
				__RoleIdSpecified = true;
			}
		}

		public bool RoleIdSpecified
		{
			get
			{
				return __RoleIdSpecified;
			}
			set
			{
				__RoleIdSpecified = value;
			}
		}

		public string RoleName
		{
			get
			{
				return __RoleName;
			}
			set
			{
				__RoleName = value;
				__RoleNameSpecified = true;
			}
		}

		public bool RoleNameSpecified
		{
			get
			{
				return __RoleNameSpecified;
			}
			set
			{
				__RoleNameSpecified = value;
			}
		}

		public uint Rank
		{
			get
			{
				return __Rank;
			}
			set
			{
				__Rank = value;
				__RankSpecified = true;
			}
		}

		public bool RankSpecified
		{
			get
			{
				return __RankSpecified;
			}
			set
			{
				__RankSpecified = value;
			}
		}

		public uint profession
		{
			get
			{
				return __profession;
			}
			set
			{
				__profession = value;
				__professionSpecified = true;
			}
		}

		public bool professionSpecified
		{
			get
			{
				return __professionSpecified;
			}
			set
			{
				__professionSpecified = value;
			}
		}

		public string guildname
		{
			get
			{
				return __guildname;
			}
			set
			{
				__guildname = value;
				__guildnameSpecified = true;
			}
		}

		public bool guildnameSpecified
		{
			get
			{
				return __guildnameSpecified;
			}
			set
			{
				__guildnameSpecified = value;
			}
		}

		public uint time
		{
			get
			{
				return __time;
			}
			set
			{
				__time = value;
				__timeSpecified = true;
			}
		}

		public bool timeSpecified
		{
			get
			{
				return __timeSpecified;
			}
			set
			{
				__timeSpecified = value;
			}
		}

		public System.Collections.Generic.List<string> RoleNames
		{
			get
			{
				return __RoleNames;
			}
		}

		public bool RoleNamesSpecified
		{
			get
			{
				return __RoleNames.Count > 0;
			}
		}

		public uint charm
		{
			get
			{
				return __charm;
			}
			set
			{
				__charm = value;
				__charmSpecified = true;
			}
		}

		public bool charmSpecified
		{
			get
			{
				return __charmSpecified;
			}
			set
			{
				__charmSpecified = value;
			}
		}

		public uint likednum
		{
			get
			{
				return __likednum;
			}
			set
			{
				__likednum = value;
				__likednumSpecified = true;
			}
		}

		public bool likednumSpecified
		{
			get
			{
				return __likednumSpecified;
			}
			set
			{
				__likednumSpecified = value;
			}
		}

		public uint flowercount
		{
			get
			{
				return __flowercount;
			}
			set
			{
				__flowercount = value;
				__flowercountSpecified = true;
			}
		}

		public bool flowercountSpecified
		{
			get
			{
				return __flowercountSpecified;
			}
			set
			{
				__flowercountSpecified = value;
			}
		}

		public uint regionlargeid
		{
			get
			{
				return __regionlargeid;
			}
			set
			{
				__regionlargeid = value;
				__regionlargeidSpecified = true;
			}
		}

		public bool regionlargeidSpecified
		{
			get
			{
				return __regionlargeidSpecified;
			}
			set
			{
				__regionlargeidSpecified = value;
			}
		}

		public uint regionsmallid
		{
			get
			{
				return __regionsmallid;
			}
			set
			{
				__regionsmallid = value;
				__regionsmallidSpecified = true;
			}
		}

		public bool regionsmallidSpecified
		{
			get
			{
				return __regionsmallidSpecified;
			}
			set
			{
				__regionsmallidSpecified = value;
			}
		}

		public bool isfriend
		{
			get
			{
				return __isfriend;
			}
			set
			{
				__isfriend = value;
				__isfriendSpecified = true;
			}
		}

		public bool isfriendSpecified
		{
			get
			{
				return __isfriendSpecified;
			}
			set
			{
				__isfriendSpecified = value;
			}
		}

		public ServerInfo serverinfo
		{
			get
			{
				return __serverinfo;
			}
			set
			{
				__serverinfo = value;
			}
		}

		public bool serverinfoSpecified
		{
			get
			{
				return __serverinfo != null;
			}
		}

		public uint titleID
		{
			get
			{
				return __titleID;
			}
			set
			{
				__titleID = value;
				__titleIDSpecified = true;
			}
		}

		public bool titleIDSpecified
		{
			get
			{
				return __titleIDSpecified;
			}
			set
			{
				__titleIDSpecified = value;
			}
		}

		public BattlePassRankData battle_pass
		{
			get
			{
				return __battle_pass;
			}
			set
			{
				__battle_pass = value;
			}
		}

		public bool battle_passSpecified
		{
			get
			{
				return __battle_pass != null;
			}
		}

		public float damage
		{
			get
			{
				return __damage;
			}
			set
			{
				__damage = value;
				__damageSpecified = true;
			}
		}

		public bool damageSpecified
		{
			get
			{
				return __damageSpecified;
			}
			set
			{
				__damageSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// Nested messages rely on this pass: it recurses into serverinfo and battle_pass
				// and refreshes the sizes their length prefixes use.
				CalculateSize();
			}

			if (RoleIdSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt64(__RoleId);
			}

			if (RoleNameSpecified)
			{
				_output.WriteTag(18u);
				// Tag 18 is field 2, length-delimited; strings are written as a length followed by
				// their bytes.
				_output.WriteString(__RoleName);
			}

			if (RankSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__Rank);
			}

			if (professionSpecified)
			{
				_output.WriteTag(32u);
				_output.WriteUInt32(__profession);
			}

			if (guildnameSpecified)
			{
				_output.WriteTag(42u);
				_output.WriteString(__guildname);
			}

			if (timeSpecified)
			{
				_output.WriteTag(48u);
				_output.WriteUInt32(__time);
			}

			if (RoleNamesSpecified)
			{
				// Each role name gets its own tag 58 (field 7, wire type 2), so the list is not
				// packed.
				for (int i = 0; i < __RoleNames.Count; i++)
				{
					_output.WriteTag(58u);
					_output.WriteString(__RoleNames[i]);
				}
			}

			if (charmSpecified)
			{
				_output.WriteTag(64u);
				_output.WriteUInt32(__charm);
			}

			if (likednumSpecified)
			{
				_output.WriteTag(72u);
				_output.WriteUInt32(__likednum);
			}

			if (flowercountSpecified)
			{
				_output.WriteTag(80u);
				_output.WriteUInt32(__flowercount);
			}

			if (regionlargeidSpecified)
			{
				_output.WriteTag(88u);
				_output.WriteUInt32(__regionlargeid);
			}

			if (regionsmallidSpecified)
			{
				_output.WriteTag(96u);
				_output.WriteUInt32(__regionsmallid);
			}

			if (isfriendSpecified)
			{
				_output.WriteTag(104u);
				_output.WriteBool(__isfriend);
			}

			if (serverinfoSpecified)
			{
				// Tag 114 is field 14, length-delimited. The prefix uses the nested size cached by
				// CalculateSize.
				_output.WriteTag(114u);
				_output.WriteLength(__serverinfo.GetSize());
				__serverinfo.WriteTo(_output);
			}

			if (titleIDSpecified)
			{
				// Tag 120 is field 15 as a varint; it is below 128, so it still fits in one byte.
				_output.WriteTag(120u);
				_output.WriteUInt32(__titleID);
			}

			if (battle_passSpecified)
			{
				// Tag 130 is field 16 with wire type 2 (16 * 8 + 2). Being above 127, it needs two
				// varint bytes.
				_output.WriteTag(130u);
				_output.WriteLength(__battle_pass.GetSize());
				__battle_pass.WriteTo(_output);
			}

			if (damageSpecified)
			{
				// Tag 141 is field 17 with wire type 5 (17 * 8 + 5), the fixed 32-bit type used
				// for the float.
				_output.WriteTag(141u);
				_output.WriteFloat(__damage);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
			// Reads until ReadTag yields 0, which the loop treats as the end of input.
			while ((tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			// The limit is the position after the length prefix plus the length's value, so nested
			// decoding stops at the end of the body.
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
					// Assignments go through the setters, so each decoded scalar or string is
					// marked present.
					RoleId = _input.ReadUInt64();
					break;
				case 2:
					RoleName = _input.ReadString();
					break;
				case 3:
					Rank = _input.ReadUInt32();
					break;
				case 4:
					profession = _input.ReadUInt32();
					break;
				case 5:
					guildname = _input.ReadString();
					break;
				case 6:
					time = _input.ReadUInt32();
					break;
				case 7:
					// Each field 7 occurrence appends, so names keep their wire order and repeats
					// are kept.
					__RoleNames.Add(_input.ReadString());
					break;
				case 8:
					charm = _input.ReadUInt32();
					break;
				case 9:
					likednum = _input.ReadUInt32();
					break;
				case 10:
					flowercount = _input.ReadUInt32();
					break;
				case 11:
					regionlargeid = _input.ReadUInt32();
					break;
				case 12:
					regionsmallid = _input.ReadUInt32();
					break;
				case 13:
					isfriend = _input.ReadBool();
					break;
				case 14:
					// The nested object is created once and merged into on later occurrences.
					if (__serverinfo == null)
					{
						__serverinfo = new ServerInfo();
					}
					__serverinfo.InternalReadFrom(_input);
					break;
				case 15:
					titleID = _input.ReadUInt32();
					break;
				case 16:
					if (__battle_pass == null)
					{
						__battle_pass = new BattlePassRankData();
					}
					__battle_pass.InternalReadFrom(_input);
					break;
				case 17:
					// Read as a fixed 32-bit float, matching the wire type 5 tag used on write.
					damage = _input.ReadFloat();
					break;
				default:
					// Other field numbers are skipped by wire type, so decoding continues past
					// them.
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

			if (RoleIdSpecified)
			{
				// A 64-bit role id costs a tag byte plus 1 to 10 varint bytes, so id 1 adds 2.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__RoleId);
			}

			if (RoleNameSpecified)
			{
				// The string size includes its length prefix, so a 6-byte name adds 1 + 1 + 6 = 8.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__RoleName);
			}

			if (RankSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__Rank);
			}

			if (professionSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__profession);
			}

			if (guildnameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__guildname);
			}

			if (timeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__time);
			}

			if (RoleNamesSpecified)
			{
				for (int i = 0; i < __RoleNames.Count; i++)
				{
					// Each name pays its own tag byte, so names of 3 and 4 bytes add (1+1+3) +
					// (1+1+4) = 11.
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__RoleNames[i]);
				}
			}

			if (charmSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__charm);
			}

			if (likednumSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__likednum);
			}

			if (flowercountSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__flowercount);
			}

			if (regionlargeidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__regionlargeid);
			}

			if (regionsmallidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__regionsmallid);
			}

			if (isfriendSpecified)
			{
				// A bool is one varint byte, so isfriend adds 2 whether it is true or false.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isfriend);
			}

			if (serverinfoSpecified)
			{
				int size = __serverinfo.CalculateSize();
				// Calling the nested CalculateSize here refreshes the size that WriteTo's length
				// prefix reads through GetSize.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (titleIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__titleID);
			}

			if (battle_passSpecified)
			{
				int size = __battle_pass.CalculateSize();
				// Two tag bytes, not one, because tag 130 exceeds 127, so a 20-byte battle pass
				// adds 2 + 1 + 20 = 23.
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (damageSpecified)
			{
				// Two tag bytes for tag 141 plus the float's fixed 4 bytes, 6 in all.
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeFloatSize(__damage);
			}

			return _size;
		}
	}
}
