/*
 * Encodes and decodes four message types in the protobuf wire format through the Onemore.Protobuf
 * stream types, with warnings 1591 (missing XML doc comment) and 0612 (use of an obsolete member)
 * turned off for the file. Each scalar field has a backing value and a presence flag; the setter
 * raises the flag. WriteTo emits only fields whose flag is set, and ReadOneField dispatches on the
 * field number and assigns through those setters, so every decoded field becomes present.
 * CalculateSize stores the encoded byte count in _size, which GetSize returns. A parent uses that
 * stored count as the length prefix when it embeds RandomBossTeamMemberInfo in RandombossTeamInfo
 * or PayConsume in RandomBossTeamMemberInfo. Outer messages are read with ReadFrom until tag 0,
 * and embedded ones with InternalReadFrom, which stops after a length prefix.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Onemore.Protobuf;

namespace TALNEVEX
{
    /// <summary>
    /// Message with eleven optional scalar fields, numbered 1 to 11 on the wire in declaration
    /// order. Each one is written, read and sized by the same if-chain pattern, so adding a field
    /// means touching WriteTo, ReadOneField and CalculateSize together.
    /// </summary>
    public sealed class RandomBossInfo : pb::IMessage
    {
        private uint __sceneid;
        /// <summary>
        /// Assigning any value, even 0, marks the field present, so it is then written as tag 8
        /// followed by one varint byte 0 rather than being left out.
        /// </summary>
        public uint sceneid
        {
            get { return __sceneid; }
            set
            {
                __sceneid = value;
                __sceneidSpecified = true;
            }
        }
        private bool __sceneidSpecified;
        /// <summary>
        /// Clearing this flag drops sceneid from WriteTo and CalculateSize but keeps the stored
        /// value, so the getter still returns it.
        /// </summary>
        public bool sceneidSpecified
        {
            get { return __sceneidSpecified; }
            set { __sceneidSpecified = value; }
        }

        private uint __bossid;
        public uint bossid
        {
            get { return __bossid; }
            set
            {
                __bossid = value;
                __bossidSpecified = true;
            }
        }
        private bool __bossidSpecified;
        public bool bossidSpecified
        {
            get { return __bossidSpecified; }
            set { __bossidSpecified = value; }
        }

        private float __maxhp;
        /// <summary>
        /// Floats use wire type 5, a fixed four-byte value, instead of a varint like the uint
        /// fields around it.
        /// </summary>
        public float maxhp
        {
            get { return __maxhp; }
            set
            {
                __maxhp = value;
                __maxhpSpecified = true;
            }
        }
        private bool __maxhpSpecified;
        public bool maxhpSpecified
        {
            get { return __maxhpSpecified; }
            set { __maxhpSpecified = value; }
        }

        private float __currenthp;
        public float currenthp
        {
            get { return __currenthp; }
            set
            {
                __currenthp = value;
                __currenthpSpecified = true;
            }
        }
        private bool __currenthpSpecified;
        public bool currenthpSpecified
        {
            get { return __currenthpSpecified; }
            set { __currenthpSpecified = value; }
        }

        private uint __appeartime;
        public uint appeartime
        {
            get { return __appeartime; }
            set
            {
                __appeartime = value;
                __appeartimeSpecified = true;
            }
        }
        private bool __appeartimeSpecified;
        public bool appeartimeSpecified
        {
            get { return __appeartimeSpecified; }
            set { __appeartimeSpecified = value; }
        }

        private uint __refreshtime;
        public uint refreshtime
        {
            get { return __refreshtime; }
            set
            {
                __refreshtime = value;
                __refreshtimeSpecified = true;
            }
        }
        private bool __refreshtimeSpecified;
        public bool refreshtimeSpecified
        {
            get { return __refreshtimeSpecified; }
            set { __refreshtimeSpecified = value; }
        }

        private bool __isdead;
        /// <summary>
        /// A false value is still written once its flag is set. Absence is tracked by
        /// isdeadSpecified, not by the bool itself.
        /// </summary>
        public bool isdead
        {
            get { return __isdead; }
            set
            {
                __isdead = value;
                __isdeadSpecified = true;
            }
        }
        private bool __isdeadSpecified;
        public bool isdeadSpecified
        {
            get { return __isdeadSpecified; }
            set { __isdeadSpecified = value; }
        }

        private uint __entercnt;
        public uint entercnt
        {
            get { return __entercnt; }
            set
            {
                __entercnt = value;
                __entercntSpecified = true;
            }
        }
        private bool __entercntSpecified;
        public bool entercntSpecified
        {
            get { return __entercntSpecified; }
            set { __entercntSpecified = value; }
        }

        private bool __canenter;
        public bool canenter
        {
            get { return __canenter; }
            set
            {
                __canenter = value;
                __canenterSpecified = true;
            }
        }
        private bool __canenterSpecified;
        public bool canenterSpecified
        {
            get { return __canenterSpecified; }
            set { __canenterSpecified = value; }
        }

        private uint __nextrefreshtime;
        public uint nextrefreshtime
        {
            get { return __nextrefreshtime; }
            set
            {
                __nextrefreshtime = value;
                __nextrefreshtimeSpecified = true;
            }
        }
        private bool __nextrefreshtimeSpecified;
        public bool nextrefreshtimeSpecified
        {
            get { return __nextrefreshtimeSpecified; }
            set { __nextrefreshtimeSpecified = value; }
        }

        private uint __guild_entercnt;
        public uint guild_entercnt
        {
            get { return __guild_entercnt; }
            set
            {
                __guild_entercnt = value;
                __guild_entercntSpecified = true;
            }
        }
        private bool __guild_entercntSpecified;
        public bool guild_entercntSpecified
        {
            get { return __guild_entercntSpecified; }
            set { __guild_entercntSpecified = value; }
        }

        /// <summary>
        /// Writes each present field as a tag followed by its value, in field-number order. Fields
        /// whose flag is clear produce no bytes at all.
        /// </summary>
        public void WriteTo(pb::OutputStream _output)
        {
            // WriteTo itself never reads _size; this call only fills the cached count for later
            // GetSize callers. A message with no present fields sizes to 0 and so is recomputed on
            // every call, while a nonzero but outdated _size is left as it is.
            if (_size == 0)
                CalculateSize();
            if (sceneidSpecified)
            {
                // A tag is the field number shifted left three bits, OR'd with the wire type. Here
                // 8 = (1 << 3) | 0, which is field 1 as a varint.
                _output.WriteTag(8u);
                _output.WriteUInt32(sceneid);
            }
            if (bossidSpecified)
            {
                _output.WriteTag(16u);
                _output.WriteUInt32(bossid);
            }
            if (maxhpSpecified)
            {
                // 29 = (3 << 3) | 5, which is field 3 with fixed 32-bit encoding, matching
                // WriteFloat.
                _output.WriteTag(29u);
                _output.WriteFloat(maxhp);
            }
            if (currenthpSpecified)
            {
                // 37 = (4 << 3) | 5, which is field 4 as a fixed 32-bit float.
                _output.WriteTag(37u);
                _output.WriteFloat(currenthp);
            }
            if (appeartimeSpecified)
            {
                _output.WriteTag(40u);
                _output.WriteUInt32(appeartime);
            }
            if (refreshtimeSpecified)
            {
                _output.WriteTag(48u);
                _output.WriteUInt32(refreshtime);
            }
            if (isdeadSpecified)
            {
                // Bools are varints: 56 = (7 << 3) | 0.
                _output.WriteTag(56u);
                _output.WriteBool(isdead);
            }
            if (entercntSpecified)
            {
                _output.WriteTag(64u);
                _output.WriteUInt32(entercnt);
            }
            if (canenterSpecified)
            {
                _output.WriteTag(72u);
                _output.WriteBool(canenter);
            }
            if (nextrefreshtimeSpecified)
            {
                _output.WriteTag(80u);
                _output.WriteUInt32(nextrefreshtime);
            }
            if (guild_entercntSpecified)
            {
                // 88 = (11 << 3) | 0, the last field, guild_entercnt, as a varint.
                _output.WriteTag(88u);
                _output.WriteUInt32(guild_entercnt);
            }
        }
        /// <summary>
        /// Reads an outer message. It consumes fields until ReadTag returns 0, which is how the
        /// loop finds the end of the input. It adds to the current values without resetting them,
        /// so fields absent from the input keep their old values and flags.
        /// </summary>
        public void ReadFrom(pb::InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
                ReadOneField(_input, _tag);
        }
        /// <summary>
        /// Reads an embedded message. A varint length comes first, and fields are read until the
        /// stream position has moved that many bytes past the point just after the prefix.
        /// </summary>
        internal void InternalReadFrom(pb::InputStream _input)
        {
            var length = _input.ReadLength();
            var oldPos = _input.Position;
            // The check runs only between fields, so a field that straddles the declared length is
            // still read in full before the loop ends.
            while (_input.Position - oldPos < length)
            {
                var _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Maps one tag to its field. The wire type is split out only so that unknown field numbers
        /// can be skipped. Known numbers are read with their fixed decoder whatever wire type the
        /// tag declared.
        /// </summary>
        private void ReadOneField(pb::InputStream _input, uint _tag)
        {
            var type = pb::WireFormat.GetTagWireType(_tag);
            var number = pb::WireFormat.GetTagFieldNumber(_tag);
            switch (number)
            {
                case 1:
                    {
                        // Assigning through the property sets sceneidSpecified. If field 1 appears
                        // twice, the second value overwrites the first.
                        sceneid = _input.ReadUInt32();
                        break;
                    }
                case 2:
                    {
                        bossid = _input.ReadUInt32();
                        break;
                    }
                case 3:
                    {
                        // ReadFloat takes the four raw bytes that the tag 29 written by WriteTo
                        // announces.
                        maxhp = _input.ReadFloat();
                        break;
                    }
                case 4:
                    {
                        currenthp = _input.ReadFloat();
                        break;
                    }
                case 5:
                    {
                        appeartime = _input.ReadUInt32();
                        break;
                    }
                case 6:
                    {
                        refreshtime = _input.ReadUInt32();
                        break;
                    }
                case 7:
                    {
                        isdead = _input.ReadBool();
                        break;
                    }
                case 8:
                    {
                        entercnt = _input.ReadUInt32();
                        break;
                    }
                case 9:
                    {
                        canenter = _input.ReadBool();
                        break;
                    }
                case 10:
                    {
                        nextrefreshtime = _input.ReadUInt32();
                        break;
                    }
                case 11:
                    {
                        guild_entercnt = _input.ReadUInt32();
                        break;
                    }
                default:
                    // Unknown field numbers are passed over using their wire type and are not
                    // kept, so they are lost on a later WriteTo.
                    _input.SkipField(type);
                    break;
            }
        }
        /// <summary>
        /// Cached encoded length. It is 0 until CalculateSize runs, and it is not updated when a
        /// property changes afterwards.
        /// </summary>
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Rebuilds _size from scratch and returns it. Each present field counts one tag byte plus
        /// its value size.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (sceneidSpecified)
            {
                // The 1 is the tag byte: every tag in this class is below 128, so it fits in one
                // varint byte. For example, sceneid = 300 needs a two-byte varint, giving 3 bytes.
                _size += 1 + pb::OutputStream.ComputeUInt32Size(sceneid);
            }
            if (bossidSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(bossid);
            }
            if (maxhpSpecified)
            {
                // ComputeFloatSize stands for the fixed-width value written under tag 29, so the
                // total does not depend on the float's magnitude.
                _size += 1 + pb::OutputStream.ComputeFloatSize(maxhp);
            }
            if (currenthpSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeFloatSize(currenthp);
            }
            if (appeartimeSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(appeartime);
            }
            if (refreshtimeSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(refreshtime);
            }
            if (isdeadSpecified)
            {
                // Bool fields are costed by ComputeBoolSize on top of the tag byte, the same way
                // as the varint uint fields.
                _size += 1 + pb::OutputStream.ComputeBoolSize(isdead);
            }
            if (entercntSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(entercnt);
            }
            if (canenterSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeBoolSize(canenter);
            }
            if (nextrefreshtimeSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(nextrefreshtime);
            }
            if (guild_entercntSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(guild_entercnt);
            }
            return _size;
        }
    }

    /// <summary>
    /// Message with two 64-bit ids and a repeated embedded RandomBossTeamMemberInfo list. The list
    /// is encoded as one length-prefixed record per member.
    /// </summary>
    public sealed class RandombossTeamInfo : pb::IMessage
    {
        private ulong __teamid;
        public ulong teamid
        {
            get { return __teamid; }
            set
            {
                __teamid = value;
                __teamidSpecified = true;
            }
        }
        private bool __teamidSpecified;
        public bool teamidSpecified
        {
            get { return __teamidSpecified; }
            set { __teamidSpecified = value; }
        }

        private ulong __leaderid;
        public ulong leaderid
        {
            get { return __leaderid; }
            set
            {
                __leaderid = value;
                __leaderidSpecified = true;
            }
        }
        private bool __leaderidSpecified;
        public bool leaderidSpecified
        {
            get { return __leaderidSpecified; }
            set { __leaderidSpecified = value; }
        }

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. Callers fill
        /// it through Add or Clear on the returned reference.
        /// </summary>
        private System.Collections.Generic.List<RandomBossTeamMemberInfo> __members = new System.Collections.Generic.List<RandomBossTeamMemberInfo>();
        public System.Collections.Generic.List<RandomBossTeamMemberInfo> members
        {
            get { return __members; }
        }
        /// <summary>
        /// Presence comes from the list count, not a flag, so an empty list writes nothing and
        /// takes no bytes.
        /// </summary>
        public bool membersSpecified
        {
            get { return __members.Count > 0; }
        }

        public void WriteTo(pb::OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (teamidSpecified)
            {
                _output.WriteTag(8u);
                // 64-bit ids go out as varints under tag 8 = (1 << 3) | 0, the same field-1 tag
                // that the 32-bit fields use.
                _output.WriteUInt64(teamid);
            }
            if (leaderidSpecified)
            {
                _output.WriteTag(16u);
                _output.WriteUInt64(leaderid);
            }
            if (membersSpecified)
            {
                // Each member becomes its own field-3 record, with a tag, a length and then the
                // body, in list order.
                for (int i = 0; i < __members.Count; i++)
                {
                    // 26 = (3 << 3) | 2, which is field 3 with length-delimited encoding.
                    _output.WriteTag(26u);
                    // The prefix is the member's cached _size. The member's own WriteTo only
                    // refreshes that cache when it is 0, after this length has already been
                    // written. CalculateSize on this message recomputes every member, so calling
                    // it before WriteTo keeps prefix and body in step.
                    _output.WriteLength(__members[i].GetSize());
                    __members[i].WriteTo(_output);
                }
            }
        }
        /// <summary>
        /// A decoded member list is appended to the existing one, not replaced, because members is
        /// never cleared here.
        /// </summary>
        public void ReadFrom(pb::InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
                ReadOneField(_input, _tag);
        }
        internal void InternalReadFrom(pb::InputStream _input)
        {
            var length = _input.ReadLength();
            var oldPos = _input.Position;
            while (_input.Position - oldPos < length)
            {
                var _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(pb::InputStream _input, uint _tag)
        {
            var type = pb::WireFormat.GetTagWireType(_tag);
            var number = pb::WireFormat.GetTagFieldNumber(_tag);
            switch (number)
            {
                case 1:
                    {
                        teamid = _input.ReadUInt64();
                        break;
                    }
                case 2:
                    {
                        leaderid = _input.ReadUInt64();
                        break;
                    }
                // Each field-3 record decodes into a fresh object through its length-bounded
                // InternalReadFrom and is appended. Duplicates are kept, one element per record.
                case 3:
                    {
                        var obj = new RandomBossTeamMemberInfo();
                        obj.InternalReadFrom(_input);
                        members.Add(obj);
                        break;
                    }
                default:
                    _input.SkipField(type);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Recomputes this message's size and, as a side effect, every member's cached size.
        /// WriteTo relies on those cached member sizes for its length prefixes.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (teamidSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt64Size(teamid);
            }
            if (leaderidSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt64Size(leaderid);
            }
            if (membersSpecified)
            {
                // pSize gathers the cost of all member records before it is added to _size.
                int pSize = 0;
                for (int i = 0; i < __members.Count; i++)
                {
                    var val = __members[i];
                    var valSize = val.CalculateSize();
                    // A member record costs the tag byte, the body and the varint length. For
                    // example, a 10-byte body costs 1 + 10 + 1 = 12 bytes, and a 200-byte body
                    // needs a two-byte length, so 203.
                    pSize += 1 + valSize + pb::OutputStream.ComputeLengthSize(val.GetSize());
                }
                _size += pSize;
            }
            return _size;
        }
    }

    /// <summary>
    /// Message with a 64-bit id, a string, three uint fields and an optional embedded PayConsume.
    /// It is encoded as the body of each field-3 record in RandombossTeamInfo.
    /// </summary>
    public sealed class RandomBossTeamMemberInfo : pb::IMessage
    {
        private ulong __roleid;
        public ulong roleid
        {
            get { return __roleid; }
            set
            {
                __roleid = value;
                __roleidSpecified = true;
            }
        }
        private bool __roleidSpecified;
        public bool roleidSpecified
        {
            get { return __roleidSpecified; }
            set { __roleidSpecified = value; }
        }

        private string __name;
        /// <summary>
        /// Unlike the scalar fields, presence here comes from null: assigning null removes the
        /// field, while assigning "" makes it present as an empty string.
        /// </summary>
        public string name
        {
            // Readers never see null. An absent name reads as "", so use nameSpecified to tell an
            // absent name from an empty one.
            get { return __name ?? ""; }
            set { __name = value; }
        }
        public bool nameSpecified
        {
            get { return __name != null; }
        }

        private uint __pro;
        public uint pro
        {
            get { return __pro; }
            set
            {
                __pro = value;
                __proSpecified = true;
            }
        }
        private bool __proSpecified;
        public bool proSpecified
        {
            get { return __proSpecified; }
            set { __proSpecified = value; }
        }

        private uint __level;
        public uint level
        {
            get { return __level; }
            set
            {
                __level = value;
                __levelSpecified = true;
            }
        }
        private bool __levelSpecified;
        public bool levelSpecified
        {
            get { return __levelSpecified; }
            set { __levelSpecified = value; }
        }

        private uint __status;
        public uint status
        {
            get { return __status; }
            set
            {
                __status = value;
                __statusSpecified = true;
            }
        }
        private bool __statusSpecified;
        public bool statusSpecified
        {
            get { return __statusSpecified; }
            set { __statusSpecified = value; }
        }

        private PayConsume __pre;
        /// <summary>
        /// The embedded object is held by reference. Presence is whether that reference is
        /// non-null, and assigning null removes the field.
        /// </summary>
        public PayConsume pre
        {
            get { return __pre; }
            set { __pre = value; }
        }
        public bool preSpecified
        {
            get { return __pre != null; }
        }

        public void WriteTo(pb::OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (roleidSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteUInt64(roleid);
            }
            if (nameSpecified)
            {
                // 18 = (2 << 3) | 2, the string as a length-delimited field 2.
                _output.WriteTag(18u);
                _output.WriteString(name);
            }
            if (proSpecified)
            {
                _output.WriteTag(24u);
                _output.WriteUInt32(pro);
            }
            if (levelSpecified)
            {
                _output.WriteTag(32u);
                _output.WriteUInt32(level);
            }
            if (statusSpecified)
            {
                _output.WriteTag(40u);
                _output.WriteUInt32(status);
            }
            if (preSpecified)
            {
                // 50 = (6 << 3) | 2, the embedded PayConsume as a length-delimited field 6.
                _output.WriteTag(50u);
                // As with members above, the length comes from PayConsume's cached size, which
                // this message's CalculateSize refreshes at the preSpecified step.
                _output.WriteLength(__pre.GetSize());
                __pre.WriteTo(_output);
            }
        }
        public void ReadFrom(pb::InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
                ReadOneField(_input, _tag);
        }
        /// <summary>
        /// Called by RandombossTeamInfo for each member record. The length it reads is the prefix
        /// that the parent wrote from this object's GetSize.
        /// </summary>
        internal void InternalReadFrom(pb::InputStream _input)
        {
            var length = _input.ReadLength();
            var oldPos = _input.Position;
            while (_input.Position - oldPos < length)
            {
                var _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(pb::InputStream _input, uint _tag)
        {
            var type = pb::WireFormat.GetTagWireType(_tag);
            var number = pb::WireFormat.GetTagFieldNumber(_tag);
            switch (number)
            {
                case 1:
                    {
                        roleid = _input.ReadUInt64();
                        break;
                    }
                case 2:
                    {
                        // Assigning the decoded string makes nameSpecified true, even when the
                        // string is empty.
                        name = _input.ReadString();
                        break;
                    }
                case 3:
                    {
                        pro = _input.ReadUInt32();
                        break;
                    }
                case 4:
                    {
                        level = _input.ReadUInt32();
                        break;
                    }
                case 5:
                    {
                        status = _input.ReadUInt32();
                        break;
                    }
                case 6:
                    {
                        // An existing PayConsume is reused, so a second field-6 record, or a read
                        // into an object that already has pre set, adds to the same instance
                        // instead of replacing it.
                        if (pre == null)
                            pre = new PayConsume();
                        pre.InternalReadFrom(_input);
                        break;
                    }
                default:
                    _input.SkipField(type);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Recomputes _size. It also calls CalculateSize on pre, so the embedded size used as the
        /// write-time length prefix is current after this call.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (roleidSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt64Size(roleid);
            }
            if (nameSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeStringSize(name);
            }
            if (proSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(pro);
            }
            if (levelSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(level);
            }
            if (statusSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(status);
            }
            if (preSpecified)
            {
                var valSize = __pre.CalculateSize();
                // The same tag + body + length-prefix cost as a list member. For example, an
                // 8-byte PayConsume adds 1 + 8 + 1 = 10 bytes.
                _size += 1 + valSize + pb::OutputStream.ComputeLengthSize(__pre.GetSize());
            }
            return _size;
        }
    }

    /// <summary>
    /// Message with six optional fields, numbered 1 to 6, mixing 32-bit and 64-bit varints, a
    /// string and a bool. It has no embedded messages, so its size depends only on its own fields.
    /// </summary>
    public sealed class RandombossInviteInfo : pb::IMessage
    {
        private uint __sceneid;
        public uint sceneid
        {
            get { return __sceneid; }
            set
            {
                __sceneid = value;
                __sceneidSpecified = true;
            }
        }
        private bool __sceneidSpecified;
        public bool sceneidSpecified
        {
            get { return __sceneidSpecified; }
            set { __sceneidSpecified = value; }
        }

        private ulong __inviteid;
        public ulong inviteid
        {
            get { return __inviteid; }
            set
            {
                __inviteid = value;
                __inviteidSpecified = true;
            }
        }
        private bool __inviteidSpecified;
        public bool inviteidSpecified
        {
            get { return __inviteidSpecified; }
            set { __inviteidSpecified = value; }
        }

        private string __invitename;
        /// <summary>
        /// Uses the same null-based presence as name above: null means absent and reads back as "".
        /// </summary>
        public string invitename
        {
            get { return __invitename ?? ""; }
            set { __invitename = value; }
        }
        public bool invitenameSpecified
        {
            get { return __invitename != null; }
        }

        private uint __time;
        public uint time
        {
            get { return __time; }
            set
            {
                __time = value;
                __timeSpecified = true;
            }
        }
        private bool __timeSpecified;
        public bool timeSpecified
        {
            get { return __timeSpecified; }
            set { __timeSpecified = value; }
        }

        private uint __cnt;
        public uint cnt
        {
            get { return __cnt; }
            set
            {
                __cnt = value;
                __cntSpecified = true;
            }
        }
        private bool __cntSpecified;
        public bool cntSpecified
        {
            get { return __cntSpecified; }
            set { __cntSpecified = value; }
        }

        private bool __isleader;
        public bool isleader
        {
            get { return __isleader; }
            set
            {
                __isleader = value;
                __isleaderSpecified = true;
            }
        }
        private bool __isleaderSpecified;
        public bool isleaderSpecified
        {
            get { return __isleaderSpecified; }
            set { __isleaderSpecified = value; }
        }

        /// <summary>
        /// Writes the present fields in number order. Field 3 here is a string, so it shares tag 26
        /// with the embedded list in RandombossTeamInfo: both are field 3, length-delimited.
        /// </summary>
        public void WriteTo(pb::OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (sceneidSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteUInt32(sceneid);
            }
            if (inviteidSpecified)
            {
                _output.WriteTag(16u);
                // inviteid is 64-bit while sceneid is 32-bit, so each field needs its own decoder
                // in ReadOneField. Swapping them would misread values above the 32-bit range.
                _output.WriteUInt64(inviteid);
            }
            if (invitenameSpecified)
            {
                _output.WriteTag(26u);
                _output.WriteString(invitename);
            }
            if (timeSpecified)
            {
                _output.WriteTag(32u);
                _output.WriteUInt32(time);
            }
            if (cntSpecified)
            {
                _output.WriteTag(40u);
                _output.WriteUInt32(cnt);
            }
            if (isleaderSpecified)
            {
                _output.WriteTag(48u);
                // 48 = (6 << 3) | 0, the bool as a varint field 6.
                _output.WriteBool(isleader);
            }
        }
        public void ReadFrom(pb::InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
                ReadOneField(_input, _tag);
        }
        /// <summary>
        /// Length-bounded read, the same as in the other classes, for when this message arrives as
        /// an embedded record.
        /// </summary>
        internal void InternalReadFrom(pb::InputStream _input)
        {
            var length = _input.ReadLength();
            var oldPos = _input.Position;
            while (_input.Position - oldPos < length)
            {
                var _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(pb::InputStream _input, uint _tag)
        {
            var type = pb::WireFormat.GetTagWireType(_tag);
            var number = pb::WireFormat.GetTagFieldNumber(_tag);
            switch (number)
            {
                case 1:
                    {
                        sceneid = _input.ReadUInt32();
                        break;
                    }
                case 2:
                    {
                        inviteid = _input.ReadUInt64();
                        break;
                    }
                case 3:
                    {
                        // A repeated field 3 replaces the earlier string. Only the last occurrence
                        // is kept.
                        invitename = _input.ReadString();
                        break;
                    }
                case 4:
                    {
                        time = _input.ReadUInt32();
                        break;
                    }
                case 5:
                    {
                        cnt = _input.ReadUInt32();
                        break;
                    }
                case 6:
                    {
                        // Decoding a false bool still sets isleaderSpecified, so a later WriteTo
                        // writes it back out.
                        isleader = _input.ReadBool();
                        break;
                    }
                default:
                    _input.SkipField(type);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Recomputes _size from the present fields. With no nested objects, this count is the
        /// whole encoded length without any outer prefix.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (sceneidSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(sceneid);
            }
            if (inviteidSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt64Size(inviteid);
            }
            if (invitenameSpecified)
            {
                // The string is costed through ComputeStringSize, plus one byte for tag 26.
                _size += 1 + pb::OutputStream.ComputeStringSize(invitename);
            }
            if (timeSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(time);
            }
            if (cntSpecified)
            {
                _size += 1 + pb::OutputStream.ComputeUInt32Size(cnt);
            }
            if (isleaderSpecified)
            {
                // Bool cost via ComputeBoolSize plus the tag byte. For example, if only isleader
                // is present, the total is 1 plus that value size.
                _size += 1 + pb::OutputStream.ComputeBoolSize(isleader);
            }
            return _size;
        }
    }

    #endregion
}

#pragma warning restore 1591, 0612
