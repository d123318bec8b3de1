/*
 * Defines the messages for a random-boss feature as protobuf-style types. Each class keeps its
 * fields private, records which ones have been set, and serializes only those. Writing goes
 * through WriteTo, which runs CalculateSize first when no size is cached, so nested messages know
 * their byte counts before their length prefixes are written. Reading goes through ReadFrom for a
 * top-level message, or through InternalReadFrom for one embedded behind a length prefix. Both
 * pass each tag to ReadOneField, which dispatches on the field number and skips numbers it does
 * not know. RandomBossRequestRes is the only class here that nests other messages or holds
 * repeated fields.
 */
using System;
using System.Collections.Generic;
using Onemore.Protobuf;

namespace TALNEVEX
{

    /// <summary>
    /// Request message with eight optional scalar fields, numbered 1 to 8 in declaration order.
    /// Each value field is paired with a Specified flag, and a field goes on the wire only while
    /// its flag is true. A zero that was explicitly assigned is still sent, while a field never
    /// assigned is left out.
    /// </summary>
    public sealed class RandomBossRequestArg : IMessage
    {
        private RandomBossReqType __request;
        private bool __requestSpecified;
        private uint __sceneid;
        private bool __sceneidSpecified;
        private ulong __invite_roleid;
        private bool __invite_roleidSpecified;
        private ulong __invited_roleid;
        private bool __invited_roleidSpecified;
        private ulong __kick_roleid;
        private bool __kick_roleidSpecified;
        private ulong __apply_teamid;
        private bool __apply_teamidSpecified;
        private ulong __newleaderid;
        private bool __newleaderidSpecified;
        private bool __isguildboss;
        private bool __isguildbossSpecified;
        /// <summary>
        /// Byte count from the last CalculateSize call. It stays 0 until that call, and WriteTo
        /// reads 0 as not yet calculated. Changing a property does not update it, so GetSize
        /// reflects the fields as they were at the last calculation.
        /// </summary>
        private int _size;
        /// <summary>
        /// Assigning through this setter also marks the field as present. A value placed in the
        /// backing field without the flag would not be written.
        /// </summary>
        public RandomBossReqType request
        {
					get {
						return __request;
					}
					set {
						__request = value;
						__requestSpecified = true;
					}
        }

			/// <summary>
			/// Clearing the flag drops the field from output but leaves the stored value, so the
			/// getter still returns the old value afterwards. Setting the flag to true without
			/// assigning a value sends the current backing value, which is 0 on a new object.
			/// </summary>
			public bool requestSpecified {

				get {
					return __requestSpecified;
				}
				set {
					__requestSpecified = value;
				}
			}
        public uint sceneid
        {
					get {
						return __sceneid;
					}
					set {
						__sceneid = value;
						__sceneidSpecified = true;
					}
        }

			public bool sceneidSpecified {

				get {
					return __sceneidSpecified;
				}
				set {
					__sceneidSpecified = value;
				}
			}
        public ulong invite_roleid
        {
					get {
						return __invite_roleid;
					}
					set {
						__invite_roleid = value;
						__invite_roleidSpecified = true;
					}
        }

			public bool invite_roleidSpecified {

				get {
					return __invite_roleidSpecified;
				}
				set {
					__invite_roleidSpecified = value;
				}
			}
        public ulong invited_roleid
        {
					get {
						return __invited_roleid;
					}
					set {
						__invited_roleid = value;
						__invited_roleidSpecified = true;
					}
        }

			public bool invited_roleidSpecified {

				get {
					return __invited_roleidSpecified;
				}
				set {
					__invited_roleidSpecified = value;
				}
			}
        public ulong kick_roleid
        {
					get {
						return __kick_roleid;
					}
					set {
						__kick_roleid = value;
						__kick_roleidSpecified = true;
					}
        }

			public bool kick_roleidSpecified {

				get {
					return __kick_roleidSpecified;
				}
				set {
					__kick_roleidSpecified = value;
				}
			}
        public ulong apply_teamid
        {
					get {
						return __apply_teamid;
					}
					set {
						__apply_teamid = value;
						__apply_teamidSpecified = true;
					}
        }

			public bool apply_teamidSpecified {

				get {
					return __apply_teamidSpecified;
				}
				set {
					__apply_teamidSpecified = value;
				}
			}
        public ulong newleaderid
        {
					get {
						return __newleaderid;
					}
					set {
						__newleaderid = value;
						__newleaderidSpecified = true;
					}
        }

			public bool newleaderidSpecified {

				get {
					return __newleaderidSpecified;
				}
				set {
					__newleaderidSpecified = value;
				}
			}
        /// <summary>
        /// An explicitly assigned false is still written as field 8. It costs two bytes: one for
        /// tag 64 and one for the bool value.
        /// </summary>
        public bool isguildboss
        {
					get {
						return __isguildboss;
					}
					set {
						__isguildboss = value;
						__isguildbossSpecified = true;
					}
        }

			public bool isguildbossSpecified {

				get {
					return __isguildbossSpecified;
				}
				set {
					__isguildbossSpecified = value;
				}
			}

		/// <summary>
		/// Writes each specified field as a tag followed by its value, in ascending field order.
		/// The size step at the top does not change what this flat message writes. It fills _size
		/// so that a parent holding this message can read its length through GetSize.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
				// A message with no specified fields also sizes to 0, so it recalculates on every
				// write and then writes nothing.
				if (_size == 0)
				{
					CalculateSize();
				}
			if (requestSpecified)
			{
					// Tags follow the protobuf rule of field number times 8 plus wire type. Here 8
					// is field 1 with varint type 0, 16 is field 2, and so on up to 64 for field
					// 8.
					_output.WriteTag(8u);
				_output.WriteEnum((int)__request);
			}
			if (sceneidSpecified)
			{
					_output.WriteTag(16u);
				_output.WriteUInt32(__sceneid);
			}
			if (invite_roleidSpecified)
			{
					_output.WriteTag(24u);
				_output.WriteUInt64(__invite_roleid);
			}
			if (invited_roleidSpecified)
			{
					_output.WriteTag(32u);
				_output.WriteUInt64(__invited_roleid);
			}
			if (kick_roleidSpecified)
			{
					_output.WriteTag(40u);
				_output.WriteUInt64(__kick_roleid);
			}
			if (apply_teamidSpecified)
			{
					_output.WriteTag(48u);
				_output.WriteUInt64(__apply_teamid);
			}
			if (newleaderidSpecified)
			{
					_output.WriteTag(56u);
				_output.WriteUInt64(__newleaderid);
			}
			if (isguildbossSpecified)
			{
					_output.WriteTag(64u);
				_output.WriteBool(__isguildboss);
			}
		}

		/// <summary>
		/// Reads a top-level message by pulling tags until ReadTag yields 0, a value protobuf never
		/// uses as a real tag. Every field read goes through its setter, so it is marked specified.
		/// Fields already set on this object and absent from the input keep their values.
		/// </summary>
		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		/// <summary>
		/// Reads a message embedded in another one: first its length prefix, then fields until the
		/// stream position reaches the end of that span. For example, a prefix of 5 read when
		/// Position then stands at 100 makes the loop run while Position is below 105.
		/// </summary>
		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			// Despite its name, this holds the absolute end offset of the embedded message,
			// measured from just after the length prefix.
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		/// <summary>
		/// Splits the tag into wire type and field number; only the field number picks the case.
		/// Known fields are read with the method their case names, whatever wire type the tag
		/// carries. If a field number appears twice, the later value overwrites the earlier one.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						request = (RandomBossReqType)_input.ReadEnum();
						break;
					}
				case 2:
					{
						sceneid = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						invite_roleid = _input.ReadUInt64();
						break;
					}
				case 4:
					{
						invited_roleid = _input.ReadUInt64();
						break;
					}
				case 5:
					{
						kick_roleid = _input.ReadUInt64();
						break;
					}
				case 6:
					{
						apply_teamid = _input.ReadUInt64();
						break;
					}
				case 7:
					{
						newleaderid = _input.ReadUInt64();
						break;
					}
				case 8:
					{
						isguildboss = _input.ReadBool();
						break;
					}
				// Unknown field numbers are skipped by their wire type, so input carrying extra
				// fields still parses, and those fields are dropped.
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		/// <summary>
		/// Returns the cached value only and computes nothing. It is 0 until CalculateSize or
		/// WriteTo has run on this instance.
		/// </summary>
		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// Sums one tag byte plus the encoded value size for each specified field. One byte is
		/// enough because every field number here is at most 15, so number times 8 plus wire type
		/// stays below 128. For example, sceneid = 300 needs a two-byte varint, giving 3 bytes, and
		/// isguildboss adds 1 + 1 = 2.
		/// </summary>
		public int CalculateSize()
		{
				// The reset must come first because the method accumulates with += and may be
				// called repeatedly on the same object.
				_size = 0;
			if (requestSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__request);
			}
			if (sceneidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneid);
			}
			if (invite_roleidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__invite_roleid);
			}
			if (invited_roleidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__invited_roleid);
			}
			if (kick_roleidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__kick_roleid);
			}
			if (apply_teamidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__apply_teamid);
			}
			if (newleaderidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__newleaderid);
			}
			if (isguildbossSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isguildboss);
			}
			return _size;
		}

	}

	/// <summary>
	/// Response message with an error code, three repeated message fields and one singular message
	/// field. The repeated fields are get-only lists that callers fill in place. A list counts as
	/// present only when it is non-empty, so an empty list writes nothing and looks on the wire
	/// like one never touched.
	/// </summary>
	public sealed class RandomBossRequestRes : IMessage
	{
		private ErrorCode __errorcode;
		private bool __errorcodeSpecified;
		/// <summary>
		/// These lists are created with the object and have no setter, so the references are never
		/// null and readers append into the same lists.
		/// </summary>
		private List<RandomBossInfo> __bossinfos = new List<RandomBossInfo>();
		private List<RandombossTeamInfo> __teams = new List<RandombossTeamInfo>();
		/// <summary>
		/// A null here means field 4 is absent; selfSpecified tests exactly that.
		/// </summary>
		private RandombossTeamInfo __self = null;
	private List<RandombossInviteInfo> __invitelist = new List<RandombossInviteInfo>();
		/// <summary>
		/// Cached total for this message including every nested child. CalculateSize below
		/// refreshes each child's own cache as it goes.
		/// </summary>
		private int _size;
		public ErrorCode errorcode
		{
			get {
				return __errorcode;
			}
			set {
				__errorcode = value;
				__errorcodeSpecified = true;
			}
		}

		public bool errorcodeSpecified {

			get {
				return __errorcodeSpecified;
			}
			set {
				__errorcodeSpecified = value;
			}
		}
		public List<RandomBossInfo> bossinfos
		{
			get {
				return __bossinfos;
			}
			}

		public bool bossinfosSpecified {
			get {
				return __bossinfos.Count > 0;
			}
		}
		public List<RandombossTeamInfo> teams
		{
			get {
				return __teams;
			}
			}

		public bool teamsSpecified {
			get {
				return __teams.Count > 0;
			}
		}
		public RandombossTeamInfo self
		{
			get {
				return __self;
			}
			// Assigning null removes field 4 from the output. Any non-null object is written, even
			// one with no fields set, and then costs tag plus a zero length.
			set {
				__self = value;
			}
		}

		public bool selfSpecified {
			get {
				return __self != null;
			}
		}
		public List<RandombossInviteInfo> invitelist
		{
			get {
				return __invitelist;
			}
		}

		public bool invitelistSpecified {
			get {
				return __invitelist.Count > 0;
			}
		}

		/// <summary>
		/// Writes each nested message as its tag, then its byte length, then its body. The length
		/// comes from the child's GetSize, which holds the value cached when CalculateSize on this
		/// object last recursed into that child. If this object's _size is already nonzero, no
		/// recursion happens here and the cached child lengths are used as they stand.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
				if (_size == 0)
				{
					CalculateSize();
				}
			if (errorcodeSpecified)
			{
					_output.WriteTag(8u);
				_output.WriteEnum((int)__errorcode);
			}
			if (bossinfosSpecified)
			{
				int __i;
				__i = 0;
				while (__i < __bossinfos.Count)
				{
						// Tag 18 is field 2 with wire type 2, length-delimited. Tags 26, 34 and 42
						// mark fields 3, 4 and 5 the same way. Each list element gets its own tag
						// and length.
						_output.WriteTag(18u);
						_output.WriteLength(__bossinfos[__i].GetSize());
					__bossinfos[__i].WriteTo(_output);
					__i += 1;
				}
			}
			if (teamsSpecified)
			{
				int __i;
				__i = 0;
				while (__i < __teams.Count)
				{
						_output.WriteTag(26u);
						_output.WriteLength(__teams[__i].GetSize());
					__teams[__i].WriteTo(_output);
					__i += 1;
				}
			}
			// The singular child is written once, with the same tag, length and body layout as a
			// list element.
			if (selfSpecified)
			{
					_output.WriteTag(34u);
					_output.WriteLength(__self.GetSize());
				__self.WriteTo(_output);
			}
			if (invitelistSpecified)
			{
				int __i;
				__i = 0;
				while (__i < __invitelist.Count)
				{
						_output.WriteTag(42u);
						_output.WriteLength(__invitelist[__i].GetSize());
					__invitelist[__i].WriteTo(_output);
					__i += 1;
				}
			}
		}

		/// <summary>
		/// Top-level read; nested fields are handed to the children's InternalReadFrom, which
		/// consumes their length prefixes.
		/// </summary>
		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						errorcode = (ErrorCode)_input.ReadEnum();
						break;
					}
				case 2:
					{
			// Each occurrence of field 2 creates a fresh element and reads it, then appends it in
			// wire order. Reading into a message that already has entries adds to them rather than
			// replacing them.
			RandomBossInfo val = new RandomBossInfo();
						val.InternalReadFrom(_input);
						bossinfos.Add(val);
						break;
					}
				case 3:
					{
			// Field 3 follows the same append rule as field 2, into teams.
			RandombossTeamInfo val = new RandombossTeamInfo();
						val.InternalReadFrom(_input);
						teams.Add(val);
						break;
					}
				case 4:
					{
			// An existing self object is reused, so a second occurrence of field 4 merges into the
			// same instance. Fields present in the new bytes overwrite earlier ones and the rest
			// keep their values.
			if (self == null)
				self = new RandombossTeamInfo();
						self.InternalReadFrom(_input);
						break;
					}
				case 5:
					{
			// Field 5 follows the same append rule, into invitelist.
			RandombossInviteInfo val = new RandombossInviteInfo();
						val.InternalReadFrom(_input);
						invitelist.Add(val);
						break;
					}
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// Each nested message costs one tag byte, plus the size of its length prefix, plus its
		/// body. For example, a child with a 10-byte body costs 1 + 1 + 10 = 12. A 200-byte body
		/// needs a two-byte length prefix, so it costs 1 + 2 + 200 = 203.
		/// </summary>
		public int CalculateSize()
		{
				_size = 0;
			if (errorcodeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
			}
			if (bossinfosSpecified)
			{
				// The list total is summed in this local and added to _size once the loop ends.
				int __size = 0;
				int __i;
				__i = 0;
				while (__i < __bossinfos.Count)
				{
					RandomBossInfo val = __bossinfos[__i];
				// C# evaluates operands left to right, so val.CalculateSize() refreshes the
				// child's cache before val.GetSize() reads it. With the terms in the other order,
				// the prefix size would be taken from the child's previous cache, which is 0 on a
				// new object.
				__size += 1 + val.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
					__i += 1;
				}
				_size += __size;
			}
			if (teamsSpecified)
			{
				int __size = 0;
				int __i;
				__i = 0;
				while (__i < __teams.Count)
				{
					RandombossTeamInfo val = __teams[__i];
				__size += 1 + val.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
					__i += 1;
				}
				_size += __size;
			}
			if (selfSpecified)
			{
				// The same left-to-right order applies to the singular child: its body is sized
				// before its length prefix.
				_size += 1 + __self.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__self.GetSize());
			}
			if (invitelistSpecified)
			{
				int __size = 0;
				int __i;
				__i = 0;
				while (__i < __invitelist.Count)
				{
					RandombossInviteInfo val = __invitelist[__i];
				__size += 1 + val.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
					__i += 1;
				}
				_size += __size;
			}
			return _size;
		}

	}

	/// <summary>
	/// Invite record with four optional unsigned fields: a 64-bit id in field 1 and three 32-bit
	/// values in fields 2 to 4. Presence follows the same flag rules as the request message.
	/// </summary>
	public sealed class RandomBossInviteData : IMessage
	{
    private ulong __inviteid;
		private bool __inviteidSpecified;
		private uint __membernum;
		private bool __membernumSpecified;
		private uint __invitetime;
		private bool __invitetimeSpecified;
		private uint __sceneid;
		private bool __sceneidSpecified;
		private int _size;
		public ulong inviteid
		{
			get {
				return __inviteid;
			}
			set {
				__inviteid = value;
				__inviteidSpecified = true;
			}
		}

		public bool inviteidSpecified {

			get {
				return __inviteidSpecified;
			}
			set {
				__inviteidSpecified = value;
			}
		}
    public uint membernum
    {
			get {
				return __membernum;
			}
			set {
				__membernum = value;
				__membernumSpecified = true;
			}
    }

		public bool membernumSpecified {

			get {
				return __membernumSpecified;
			}
			set {
				__membernumSpecified = value;
			}
		}
    public uint invitetime
    {
			get {
				return __invitetime;
			}
			set {
				__invitetime = value;
				__invitetimeSpecified = true;
			}
    }

		public bool invitetimeSpecified {

			get {
				return __invitetimeSpecified;
			}
			set {
				__invitetimeSpecified = value;
			}
		}
    public uint sceneid
    {
			get {
				return __sceneid;
			}
			set {
				__sceneid = value;
				__sceneidSpecified = true;
			}
    }

		public bool sceneidSpecified {

			get {
				return __sceneidSpecified;
			}
			set {
			__sceneidSpecified = value;
			}
		}

		/// <summary>
		/// All four fields use varint wire type 0, so the tags run 8, 16, 24 and 32 for fields 1 to
		/// 4.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
				if (_size == 0)
				{
					CalculateSize();
				}
			if (inviteidSpecified)
			{
					_output.WriteTag(8u);
				_output.WriteUInt64(__inviteid);
			}
			if (membernumSpecified)
			{
					_output.WriteTag(16u);
				_output.WriteUInt32(__membernum);
			}
			if (invitetimeSpecified)
			{
					_output.WriteTag(24u);
				_output.WriteUInt32(__invitetime);
			}
			if (sceneidSpecified)
			{
					_output.WriteTag(32u);
				_output.WriteUInt32(__sceneid);
			}
		}

		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		/// <summary>
		/// Fields 1 to 4 map straight onto the four setters, and anything else is skipped.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						inviteid = _input.ReadUInt64();
						break;
					}
				case 2:
					{
						membernum = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						invitetime = _input.ReadUInt32();
						break;
					}
				case 4:
					{
						sceneid = _input.ReadUInt32();
						break;
					}
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// For example, an inviteid of 2^64 - 1 takes the maximum ten-byte varint, so that field
		/// alone costs 11 bytes. A membernum of 5 costs 2.
		/// </summary>
		public int CalculateSize()
		{
				_size = 0;
			if (inviteidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__inviteid);
			}
			if (membernumSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__membernum);
			}
			if (invitetimeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__invitetime);
			}
			if (sceneidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneid);
			}
			return _size;
		}

	}

	/// <summary>
	/// Leader change record with two role ids in fields 1 and 3 and two names in fields 2 and 4.
	/// The names have no separate flag: null means absent.
	/// </summary>
	public sealed class RandomBossChangeLeaderData : IMessage
	{
    private ulong __old_roleID;
    private bool __old_roleIDSpecified;
    private string __old_rolename;
	private ulong __new_roleID;
    private bool __new_roleIDSpecified;
    private string __new_rolename;
		private int _size;
		public ulong old_roleID
		{
			get {
				return __old_roleID;
			}
			set {
				__old_roleID = value;
				__old_roleIDSpecified = true;
			}
		}

		public bool old_roleIDSpecified {

			get {
				return __old_roleIDSpecified;
			}
			set {
				__old_roleIDSpecified = value;
			}
		}
    /// <summary>
    /// The getter turns null into "", so reading it cannot tell an absent name from an empty one;
    /// old_rolenameSpecified can. Assigning "" marks the name present and writes an empty string,
    /// while assigning null removes it.
    /// </summary>
    public string old_rolename
    {
			get {
				return __old_rolename ?? "";
			}
			set {
				__old_rolename = value;
			}
    }

		public bool old_rolenameSpecified {

			get {
				return __old_rolename != null;
			}
		}
    public ulong new_roleID
    {
			get {
				return __new_roleID;
			}
			set {
				__new_roleID = value;
				__new_roleIDSpecified = true;
			}
    }

		public bool new_roleIDSpecified {

			get {
				return __new_roleIDSpecified;
			}
			set {
				__new_roleIDSpecified = value;
			}
		}
    /// <summary>
    /// Same null-means-absent rule as old_rolename, for field 4.
    /// </summary>
    public string new_rolename
    {
			get {
				return __new_rolename ?? "";
			}
			set {
				__new_rolename = value;
			}
    }

		public bool new_rolenameSpecified {

			get {
				return __new_rolename != null;
			}
		}

		public void WriteTo(OutputStream _output)
		{
				if (_size == 0)
				{
					CalculateSize();
				}
			if (old_roleIDSpecified)
			{
					_output.WriteTag(8u);
				_output.WriteUInt64(__old_roleID);
			}
			if (old_rolenameSpecified)
			{
					// Strings use wire type 2, so tag 18 is field 2 and tag 34 is field 4.
					_output.WriteTag(18u);
				_output.WriteString(__old_rolename);
			}
			if (new_roleIDSpecified)
			{
					_output.WriteTag(24u);
				_output.WriteUInt64(__new_roleID);
			}
			if (new_rolenameSpecified)
			{
					_output.WriteTag(34u);
				_output.WriteString(__new_rolename);
			}
		}

		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		/// <summary>
		/// A parsed name is stored through its setter, so a later occurrence of the same field
		/// replaces the earlier string.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						old_roleID = _input.ReadUInt64();
						break;
					}
				case 2:
					{
						old_rolename = _input.ReadString();
						break;
					}
				case 3:
					{
						new_roleID = _input.ReadUInt64();
						break;
					}
				case 4:
					{
						new_rolename = _input.ReadString();
						break;
					}
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// Role ids cost one tag byte plus their varint length. Each name costs one tag byte plus
		/// whatever ComputeStringSize returns for it.
		/// </summary>
		public int CalculateSize()
		{
				_size = 0;
			if (old_roleIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__old_roleID);
			}
			if (old_rolenameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__old_rolename);
			}
			if (new_roleIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__new_roleID);
			}
			if (new_rolenameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__new_rolename);
			}
			return _size;
		}

	}

	/// <summary>
	/// Team change record: opertype and sceneid as 32-bit varints, roleid as a 64-bit varint, and a
	/// name string in fields 1 to 4. This code gives opertype no meaning beyond an unsigned number,
	/// and no value is rejected.
	/// </summary>
	public sealed class RandomBossTeamChangeData : IMessage
	{
        private uint __opertype;
        private bool __opertypeSpecified;
        private uint __sceneid;
        private bool __sceneidSpecified;
		private ulong __roleid;
        private bool __roleidSpecified;
        /// <summary>
        /// Null means field 4 is absent; the getter returns "" in that case, so use nameSpecified
        /// to test presence.
        /// </summary>
        private string __name;
		private int _size;
		public uint opertype
		{
			get {
				return __opertype;
			}
			set {
				__opertype = value;
				__opertypeSpecified = true;
			}
		}

		public bool opertypeSpecified {

			get {
				return __opertypeSpecified;
			}
			set {
				__opertypeSpecified = value;
			}
		}
        public uint sceneid
        {
			get {
				return __sceneid;
			}
			set {
				__sceneid = value;
				__sceneidSpecified = true;
			}
        }

		public bool sceneidSpecified {

			get {
				return __sceneidSpecified;
			}
			set {
				__sceneidSpecified = value;
			}
		}
        public ulong roleid
        {
			get {
				return __roleid;
			}
			set {
				__roleid = value;
				__roleidSpecified = true;
			}
        }

		public bool roleidSpecified {

			get {
				return __roleidSpecified;
			}
			set {
				__roleidSpecified = value;
			}
		}
        public string name
        {
			get {
				return __name ?? "";
			}
			set {
				__name = value;
			}
        }

		public bool nameSpecified {

			get {
				return __name != null;
			}
		}

		/// <summary>
		/// The three numbers are varints with tags 8, 16 and 24, and the name is length-delimited
		/// with tag 34.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
				if (_size == 0)
				{
					CalculateSize();
				}
			if (opertypeSpecified)
			{
					_output.WriteTag(8u);
				_output.WriteUInt32(__opertype);
			}
			if (sceneidSpecified)
			{
					_output.WriteTag(16u);
				_output.WriteUInt32(__sceneid);
			}
			if (roleidSpecified)
			{
					_output.WriteTag(24u);
				_output.WriteUInt64(__roleid);
			}
			if (nameSpecified)
			{
					_output.WriteTag(34u);
				_output.WriteString(__name);
			}
		}

		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		/// <summary>
		/// Numbers and the name are stored through their setters, so each one read becomes present.
		/// </summary>
		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						opertype = _input.ReadUInt32();
						break;
					}
				case 2:
					{
						sceneid = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						roleid = _input.ReadUInt64();
						break;
					}
				case 4:
					{
						name = _input.ReadString();
						break;
					}
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// Follows the same one-tag-byte-plus-value rule as the other messages, since the highest
		/// field number here is 4.
		/// </summary>
		public int CalculateSize()
		{
				_size = 0;
			if (opertypeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__opertype);
			}
			if (sceneidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneid);
			}
			if (roleidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__roleid);
			}
			if (nameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__name);
			}
			return _size;
		}

	}

	/// <summary>
	/// Scene change record holding a role id, a scene id and an isEnter flag in fields 1 to 3. As
	/// with the other flags, an assigned false for isEnter is still sent.
	/// </summary>
	public sealed class RandomBossSceneChangeData : IMessage
	{
    private ulong __roleID;
    private bool __roleIDSpecified;
    private uint __sceneID;
    private bool __sceneIDSpecified;
			private bool __isEnter;
		private bool __isEnterSpecified;
		private int _size;
		public ulong roleID
		{
			get {
				return __roleID;
			}
			set {
				__roleID = value;
				__roleIDSpecified = true;
			}
		}

		public bool roleIDSpecified {

			get {
				return __roleIDSpecified;
			}
			set {
				__roleIDSpecified = value;
			}
		}
    public uint sceneID
    {
			get {
				return __sceneID;
			}
			set {
				__sceneID = value;
				__sceneIDSpecified = true;
			}
    }

		public bool sceneIDSpecified {

			get {
				return __sceneIDSpecified;
			}
			set {
				__sceneIDSpecified = value;
			}
		}
		public bool isEnter
		{
			get {
				return __isEnter;
			}
			set {
				__isEnter = value;
				__isEnterSpecified = true;
			}
		}

		public bool isEnterSpecified {

			get {
				return __isEnterSpecified;
			}
			set {
				__isEnterSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
				if (_size == 0)
				{
					CalculateSize();
				}
			if (roleIDSpecified)
			{
					_output.WriteTag(8u);
				_output.WriteUInt64(__roleID);
			}
			if (sceneIDSpecified)
			{
					_output.WriteTag(16u);
				_output.WriteUInt32(__sceneID);
			}
			// Tag 24 is field 3 as a varint. The bool is written whether it is true or false, as
			// long as its flag is set.
			if (isEnterSpecified)
			{
					_output.WriteTag(24u);
				_output.WriteBool(__isEnter);
			}
		}

		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						roleID = _input.ReadUInt64();
						break;
					}
				case 2:
					{
						sceneID = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						isEnter = _input.ReadBool();
						break;
					}
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// For example, a roleID of 1000 needs a two-byte varint, giving 3 bytes. With sceneID 7 (2
		/// bytes) and isEnter (2 bytes), the total is 7.
		/// </summary>
		public int CalculateSize()
		{
				_size = 0;
			if (roleIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__roleID);
			}
			if (sceneIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneID);
			}
			if (isEnterSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isEnter);
			}
			return _size;
		}

	}

	/// <summary>
	/// Scene end record with a scene id and a time, both 32-bit varints in fields 1 and 2. This
	/// code does not define the unit of time.
	/// </summary>
	public sealed class RandomBossSceneEndData : IMessage
	{
        private uint __sceneid;
        private bool __sceneidSpecified;
        private uint __time;
        private bool __timeSpecified;
		private int _size;
		public uint sceneid
		{
			get {
				return __sceneid;
			}
			set {
				__sceneid = value;
				__sceneidSpecified = true;
			}
		}

		public bool sceneidSpecified {

			get {
				return __sceneidSpecified;
			}
			set {
				__sceneidSpecified = value;
			}
		}
        public uint time
        {
			get {
				return __time;
			}
			set {
				__time = value;
				__timeSpecified = true;
			}
        }

		public bool timeSpecified {

			get {
				return __timeSpecified;
			}
			set {
				__timeSpecified = value;
			}
		}

		/// <summary>
		/// Only fields whose flags are set are written, with tag 8 for sceneid and tag 16 for time.
		/// </summary>
		public void WriteTo(OutputStream _output)
		{
				if (_size == 0)
				{
					CalculateSize();
				}
			if (sceneidSpecified)
			{
					_output.WriteTag(8u);
				_output.WriteUInt32(__sceneid);
			}
			if (timeSpecified)
			{
					_output.WriteTag(16u);
				_output.WriteUInt32(__time);
			}
		}

		public  void ReadFrom(InputStream _input)
		{
			uint _tag;
			while((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int _limit = _input.ReadLength();
			long _oldLimit = _input.Position + _limit;
			while(_input.Position < _oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = WireFormat.GetTagFieldNumber(_tag);
			switch(_field)
			{
				case 1:
					{
						sceneid = _input.ReadUInt32();
						break;
					}
				case 2:
					{
						time = _input.ReadUInt32();
						break;
					}
				default:
					_input.SkipField(_wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// For example, both fields set to values below 128 take one varint byte each, so the total
		/// is 2 + 2 = 4. An empty message sizes to 0.
		/// </summary>
		public int CalculateSize()
		{
				_size = 0;
			if (sceneidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneid);
			}
			if (timeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__time);
			}
			return _size;
		}

	}

} // end namespace TALNEVEX
