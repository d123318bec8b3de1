/*
 * Message classes that encode and decode themselves in the protobuf wire format through
 * Onemore.Protobuf streams, tracking whether each field is present with a flag, a null check or a
 * list count. Writing depends on an order of calls: CalculateSize fills the cached _size (and, in
 * SpSecretTreasure, the packed list lengths), GetSize returns that cache, and WriteTo emits tags
 * and values. A parent writes each child's cached size as a length prefix and then calls the
 * child's WriteTo. Reading starts at ReadFrom for a whole stream or at InternalReadFrom for a
 * length-prefixed embedded message, and both pass every tag to ReadOneField, which dispatches on
 * the field number.
 */
namespace TALNEVEX
{
    /// <summary>
    /// Holds three optional uint fields, numbers 1 to 3, encoded as varints. Each field has a
    /// private backing value and a separate presence flag that the setter raises, so presence is
    /// tracked apart from the value: a field explicitly assigned 0 is still written, while an
    /// untouched field is left out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattlePassRankData")]
    public sealed class BattlePassRankData : Onemore.Protobuf.IMessage
    {
        private uint __type;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint type
        {
            get { return __type; }
            // Assigning through the property marks the field present, and this includes the
            // assignment made by ReadOneField. Writing __type directly would leave the flag as it
            // was, and CalculateSize and WriteTo would then keep treating the field by the old
            // flag.
            set { __type = value; __typeSpecified = true; }
        }
        /// <summary>
        /// Backing flag for typeSpecified; it starts false, so a new instance encodes to zero bytes
        /// until a field is assigned.
        /// </summary>
        private bool __typeSpecified;
        public bool typeSpecified
        {
            get { return __typeSpecified; }
            // Clearing the flag drops the field from CalculateSize and WriteTo but keeps the
            // stored value, so setting the flag back to true makes the old value appear in the
            // output again.
            set { __typeSpecified = value; }
        }
        private uint __level;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint level
        {
            get { return __level; }
            set { __level = value; __levelSpecified = true; }
        }
        private bool __levelSpecified;
        public bool levelSpecified
        {
            get { return __levelSpecified; }
            set { __levelSpecified = value; }
        }
        private uint __exp;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint exp
        {
            get { return __exp; }
            set { __exp = value; __expSpecified = true; }
        }
        private bool __expSpecified;
        public bool expSpecified
        {
            get { return __expSpecified; }
            set { __expSpecified = value; }
        }
        /// <summary>
        /// Emits each present field in field-number order as a one-byte tag followed by a varint
        /// value. The _size check computes sizes only when nothing is cached. This message has no
        /// packed lists or children, so its own bytes do not depend on that cache, but a parent
        /// that embeds it writes GetSize as the length prefix, so the cache must match the current
        /// fields.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (typeSpecified)
            {
                // Wire type 0 is varint, so the tags are 8, 16 and 24 for fields 1, 2 and 3. Each
                // is below 128 and fits in one byte, which is what the 1 + in CalculateSize
                // counts.
                _output.WriteTag(1 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__type);
            }
            if (levelSpecified)
            {
                _output.WriteTag(2 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__level);
            }
            if (expSpecified)
            {
                _output.WriteTag(3 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__exp);
            }
        }
        /// <summary>
        /// Top-level reader: it keeps reading tags until ReadTag returns 0, which this loop treats
        /// as the end of input, so it reads to the end of the stream rather than to a bounded
        /// length. A field the stream carries again replaces the value read earlier.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while((_tag = _input.ReadTag()) != 0u)
            { 
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Used when this message sits inside another. It reads the varint length prefix, computes
        /// the absolute end position and parses fields until Position reaches that end. Example: a
        /// prefix of 4 read at position 10 leaves Position at 11, so _end is 15 and the loop reads
        /// four body bytes, such as type and level with one-byte values.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int _length = _input.ReadLength();
            long _end = _input.Position + _length;
            while (_input.Position < _end)
            {
                uint _tag = _input.ReadTag(); // _tag can not zero, because position not equal _end
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Splits the tag into wire type (low three bits) and field number (the remaining bits) and
        /// switches on the number. Known fields are read as varints through their setters, so they
        /// become present, and a later occurrence overwrites an earlier one. Other numbers are
        /// passed to SkipField with their wire type instead of being stored.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (_field_number)
            {
                case 1:
                {
                    type = _input.ReadUInt32();
                    break;
                }
                case 2:
                {
                    level = _input.ReadUInt32();
                    break;
                }
                case 3:
                {
                    exp = _input.ReadUInt32();
                    break;
                }
                default:
                    _input.SkipField(_wire_type);
                    break;
            }
        }
        /// <summary>
        /// Returns the size cached by the last CalculateSize call without recomputing it. The value
        /// is 0 before any call and no longer matches the fields if they change afterwards.
        /// </summary>
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Adds one tag byte plus the varint length of each present value and caches the total in
        /// _size. One byte is enough for each tag because all tags here are below 128. Example:
        /// type 300 and level 5 give (1 + 2) + (1 + 1) = 5 bytes, since 300 needs nine bits and
        /// therefore two varint bytes.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            {
                if (typeSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
                }
                if (levelSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__level);
                }
                if (expSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__exp);
                }
            }
            return _size;
        }
        /// <summary>
        /// Cached encoded length of the body only, without any tag or length prefix a parent adds.
        /// The value 0 also acts as the not-yet-computed marker that WriteTo checks, so a message
        /// with no present fields is recomputed on every write.
        /// </summary>
        private int _size;
    }
    
}
namespace TALNEVEX
{
    /// <summary>
    /// Combines two optional strings, two optional uint varints and four repeated lists of embedded
    /// ItemBrief messages, under field numbers 1 to 8. Strings count as present when non-null,
    /// lists when they hold at least one element, and the uints when their flags are set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomBossSceneResult")]
    public sealed class RandomBossSceneResult : Onemore.Protobuf.IMessage
    {
        private string __killer_name;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killer_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string killer_name
        {
            // The getter never returns null: an unset name reads as an empty string. Callers
            // therefore cannot tell unset from empty through this property and must check
            // killer_nameSpecified.
            get { return __killer_name ?? ""; }
            set { __killer_name = value; }
        }
        public bool killer_nameSpecified
        {
            // Presence is derived from the backing field rather than stored. Assigning null clears
            // the field, and assigning an empty string marks it present, so a zero-length string
            // is written.
            get { return __killer_name != null; }
        }
        private string __killguild_name;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killguild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string killguild_name
        {
            // Same rule as killer_name: null reads as an empty string, and only
            // killguild_nameSpecified shows whether a value was set.
            get { return __killguild_name ?? ""; }
            set { __killguild_name = value; }
        }
        public bool killguild_nameSpecified
        {
            get { return __killguild_name != null; }
        }
        private uint __guild_rank;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_rank", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint guild_rank
        {
            get { return __guild_rank; }
            // Setter raises the flag, so a rank of 0 assigned here or read from the stream is
            // still written, with tag 24 and a one-byte value.
            set { __guild_rank = value; __guild_rankSpecified = true; }
        }
        private bool __guild_rankSpecified;
        public bool guild_rankSpecified
        {
            get { return __guild_rankSpecified; }
            set { __guild_rankSpecified = value; }
        }
        private uint __guild_role_rank;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guild_role_rank", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint guild_role_rank
        {
            get { return __guild_role_rank; }
            // Same pattern as guild_rank, under field 4 and tag 32.
            set { __guild_role_rank = value; __guild_role_rankSpecified = true; }
        }
        private bool __guild_role_rankSpecified;
        public bool guild_role_rankSpecified
        {
            get { return __guild_role_rankSpecified; }
            set { __guild_role_rankSpecified = value; }
        }

        /// <summary>
        /// The list is created once and never replaced, and the property has no setter, so callers
        /// change its contents through the returned list. ReadOneField appends to it, so reading
        /// into a reused instance keeps the entries from earlier reads.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemBrief> __killer_reward = new global::System.Collections.Generic.List<ItemBrief>();

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"killer_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemBrief> killer_reward
        {
            get { return __killer_reward; }
        }
        /// <summary>
        /// An empty list counts as absent and writes nothing, so after a round trip an empty list
        /// and a missing field look the same.
        /// </summary>
        public bool killer_rewardSpecified
        {
            get { return killer_reward.Count > 0; }
        }

        /// <summary>
        /// Same structure as killer_reward under field 5, here under field 6 with its own
        /// independent list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemBrief> __killteam_reward = new global::System.Collections.Generic.List<ItemBrief>();

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"killteam_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemBrief> killteam_reward
        {
            get { return __killteam_reward; }
        }
        public bool killteam_rewardSpecified
        {
            get { return killteam_reward.Count > 0; }
        }

        /// <summary>
        /// Field 7 list. It is sized and written the same way as the other ItemBrief lists, each
        /// element separately.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemBrief> __participant_reward = new global::System.Collections.Generic.List<ItemBrief>();

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"participant_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemBrief> participant_reward
        {
            get { return __participant_reward; }
        }
        public bool participant_rewardSpecified
        {
            get { return participant_reward.Count > 0; }
        }

        /// <summary>
        /// Field 8 list. Its tag, 8 &lt;&lt; 3 | 2 = 66, still fits in one byte, so the 1 + per
        /// element in CalculateSize still holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemBrief> __guild_reward = new global::System.Collections.Generic.List<ItemBrief>();

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guild_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemBrief> guild_reward
        {
            get { return __guild_reward; }
        }
        public bool guild_rewardSpecified
        {
            get { return guild_reward.Count > 0; }
        }
        /// <summary>
        /// Writes fields in number order. Strings use wire type 2, giving tags 10 and 18, and the
        /// uints use tags 24 and 32. The ItemBrief lists are not packed: every element gets its own
        /// tag, then its cached size as a length, then its body.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (killer_nameSpecified)
            {
                _output.WriteTag(1 << 3 | 2);  // tag = field number << 3 | WireType
                // The backing field is passed directly; the Specified check just above has
                // established that it is non-null.
                _output.WriteString(__killer_name);
            }
            if (killguild_nameSpecified)
            {
                _output.WriteTag(2 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteString(__killguild_name);
            }
            if (guild_rankSpecified)
            {
                _output.WriteTag(3 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__guild_rank);
            }
            if (guild_role_rankSpecified)
            {
                _output.WriteTag(4 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__guild_role_rank);
            }
            if (killer_rewardSpecified)
            {
                // Each element's length prefix comes from that element's GetSize, so its
                // CalculateSize must already have run on its current contents. This class's
                // CalculateSize does that for every element in all four lists.
                for(int i = 0; i < killer_reward.Count; ++i)
                {
                    // Tags for the four lists are 42, 50, 58 and 66, one per element. Three
                    // elements therefore repeat the tag three times rather than sharing one
                    // prefix.
                    _output.WriteTag(5 << 3 | 2);  // tag = field number << 3 | WireType
                    _output.WriteLength(__killer_reward[i].GetSize());
                    __killer_reward[i].WriteTo(_output);
                }
            }
            if (killteam_rewardSpecified)
            {
                for(int i = 0; i < killteam_reward.Count; ++i)
                {
                    _output.WriteTag(6 << 3 | 2);  // tag = field number << 3 | WireType
                    _output.WriteLength(__killteam_reward[i].GetSize());
                    __killteam_reward[i].WriteTo(_output);
                }
            }
            if (participant_rewardSpecified)
            {
                for(int i = 0; i < participant_reward.Count; ++i)
                {
                    _output.WriteTag(7 << 3 | 2);  // tag = field number << 3 | WireType
                    _output.WriteLength(__participant_reward[i].GetSize());
                    __participant_reward[i].WriteTo(_output);
                }
            }
            if (guild_rewardSpecified)
            {
                for(int i = 0; i < guild_reward.Count; ++i)
                {
                    _output.WriteTag(8 << 3 | 2);  // tag = field number << 3 | WireType
                    _output.WriteLength(__guild_reward[i].GetSize());
                    __guild_reward[i].WriteTo(_output);
                }
            }
        }
        /// <summary>
        /// Top-level reader: it parses until ReadTag gives 0. List fields grow with every
        /// occurrence, while string and uint fields keep the last value seen.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while((_tag = _input.ReadTag()) != 0u)
            { 
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Bounded reader for use as an embedded message. The loop stops once Position reaches the
        /// end computed from the length prefix, leaving the outer reader at its next tag.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int _length = _input.ReadLength();
            long _end = _input.Position + _length;
            while (_input.Position < _end)
            {
                uint _tag = _input.ReadTag(); // _tag can not zero, because position not equal _end
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Strings are read as length-prefixed text and uints as varints. Fields 5 to 8 each read
        /// one ItemBrief per occurrence and append it to the matching list.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (_field_number)
            {
                case 1:
                {
                    // Reading goes through the setter, so even an empty string from the stream
                    // becomes a present, non-null value.
                    killer_name = _input.ReadString();
                    break;
                }
                case 2:
                {
                    killguild_name = _input.ReadString();
                    break;
                }
                case 3:
                {
                    guild_rank = _input.ReadUInt32();
                    break;
                }
                case 4:
                {
                    guild_role_rank = _input.ReadUInt32();
                    break;
                }
                case 5:
                {
                    // A new ItemBrief is created for each occurrence and reads its own length
                    // prefix through InternalReadFrom. That consumes exactly that element's bytes
                    // before the next tag is read here.
                    ItemBrief value = new ItemBrief();
                    value.InternalReadFrom(_input);
                    killer_reward.Add(value);
                    break;
                }
                case 6:
                {
                    ItemBrief value = new ItemBrief();
                    value.InternalReadFrom(_input);
                    killteam_reward.Add(value);
                    break;
                }
                case 7:
                {
                    ItemBrief value = new ItemBrief();
                    value.InternalReadFrom(_input);
                    participant_reward.Add(value);
                    break;
                }
                case 8:
                {
                    ItemBrief value = new ItemBrief();
                    value.InternalReadFrom(_input);
                    guild_reward.Add(value);
                    break;
                }
                default:
                    _input.SkipField(_wire_type);
                    break;
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Recomputes the body size from scratch. Strings add one tag byte plus what
        /// ComputeStringSize reports, the uints add one tag byte plus their varint length, and each
        /// list adds the cost of every element.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            {
                if (killer_nameSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__killer_name);
                }
                if (killguild_nameSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__killguild_name);
                }
                if (guild_rankSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__guild_rank);
                }
                if (guild_role_rankSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__guild_role_rank);
                }
                if (killer_rewardSpecified)
                {
                    // Each element costs one tag byte, its own body size and the varint length of
                    // that size. CalculateSize is called before GetSize in the same expression,
                    // and C# evaluates operands left to right, so GetSize reads the value just
                    // cached. Example: an element with a 6-byte body adds 1 + 6 + 1 = 8 bytes.
                    int _repeated_size = 0;
                    for(int i = 0; i < killer_reward.Count; ++i)
                    {
                        ItemBrief val = __killer_reward[i];
                        _repeated_size += 1 + val.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
                    }
                    _size += _repeated_size;
                }
                if (killteam_rewardSpecified)
                {
                    // Same per-element sum for killteam_reward. This call also refreshes each
                    // element's cache, which WriteTo later relies on for the length prefixes.
                    int _repeated_size = 0;
                    for(int i = 0; i < killteam_reward.Count; ++i)
                    {
                        ItemBrief val = __killteam_reward[i];
                        _repeated_size += 1 + val.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
                    }
                    _size += _repeated_size;
                }
                if (participant_rewardSpecified)
                {
                    int _repeated_size = 0;
                    for(int i = 0; i < participant_reward.Count; ++i)
                    {
                        ItemBrief val = __participant_reward[i];
                        _repeated_size += 1 + val.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
                    }
                    _size += _repeated_size;
                }
                if (guild_rewardSpecified)
                {
                    int _repeated_size = 0;
                    for(int i = 0; i < guild_reward.Count; ++i)
                    {
                        ItemBrief val = __guild_reward[i];
                        _repeated_size += 1 + val.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
                    }
                    _size += _repeated_size;
                }
            }
            return _size;
        }
        /// <summary>
        /// Body size cached for WriteTo and for a parent's length prefix. It is recomputed only by
        /// CalculateSize, which also refreshes every list element's cache.
        /// </summary>
        private int _size;
    }
    
}
namespace TALNEVEX
{
    /// <summary>
    /// Carries a single optional uint under field 1, written as a varint with tag 8. The field is
    /// present only after being assigned or after its flag is set to true.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpTreasuresData")]
    public sealed class SpTreasuresData : Onemore.Protobuf.IMessage
    {
        private uint __hinttime;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hinttime", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint hinttime
        {
            get { return __hinttime; }
            // Any assignment, including one from ReadOneField, raises the flag, so hinttime 0 is
            // still written as two bytes.
            set { __hinttime = value; __hinttimeSpecified = true; }
        }
        private bool __hinttimeSpecified;
        public bool hinttimeSpecified
        {
            get { return __hinttimeSpecified; }
            set { __hinttimeSpecified = value; }
        }
        /// <summary>
        /// Writes nothing at all when hinttime is absent. The encoded message is then empty and
        /// _size stays 0, so every later write recomputes it.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (hinttimeSpecified)
            {
                _output.WriteTag(1 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__hinttime);
            }
        }
        /// <summary>
        /// Reads until ReadTag returns 0. A repeated field 1 leaves the last value.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while((_tag = _input.ReadTag()) != 0u)
            { 
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Bounded reader used when this message is embedded; the absolute end comes from the
        /// length prefix read first.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int _length = _input.ReadLength();
            long _end = _input.Position + _length;
            while (_input.Position < _end)
            {
                uint _tag = _input.ReadTag(); // _tag can not zero, because position not equal _end
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Field 1 is read as a varint through the setter. Any other number goes to SkipField with
        /// its wire type.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (_field_number)
            {
                case 1:
                {
                    hinttime = _input.ReadUInt32();
                    break;
                }
                default:
                    _input.SkipField(_wire_type);
                    break;
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: hinttime 200 needs eight bits and so two varint bytes, giving 1 + 2 = 3.
        /// Hinttime 100 gives 1 + 1 = 2.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            {
                if (hinttimeSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__hinttime);
                }
            }
            return _size;
        }
        private int _size;
    }
}
namespace TALNEVEX
{
    /// <summary>
    /// Holds four repeated uint lists written packed, two optional uint counters, a repeated list
    /// of embedded SpActSecretLog entries and one more optional uint. Each packed list has a
    /// companion packed-size field that CalculateSize fills and WriteTo writes as the list's length
    /// prefix, so the two methods share that state and must run in that order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpSecretTreasure")]
    public sealed class SpSecretTreasure : Onemore.Protobuf.IMessage
    {
        /// <summary>
        /// Total varint bytes of all box_list elements, without the tag or length prefix. It is
        /// valid only after CalculateSize and only while box_list stays unchanged.
        /// </summary>
        private int __box_list__packed_size;
        /// <summary>
        /// The list is created once and exposed without a setter. Reads append to it, and the
        /// packed form is used only when writing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> __box_list = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"box_list", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public global::System.Collections.Generic.List<uint> box_list
        {
            get { return __box_list; }
        }
        public bool box_listSpecified
        {
            // An empty list is absent, so neither a tag nor a zero length is written for it.
            get { return box_list.Count > 0; }
        }

        private int __take_list__packed_size;
        private readonly global::System.Collections.Generic.List<uint> __take_list = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"take_list", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public global::System.Collections.Generic.List<uint> take_list
        {
            get { return __take_list; }
        }
        public bool take_listSpecified
        {
            get { return take_list.Count > 0; }
        }

        /// <summary>
        /// Packed size for lukcy_id, filled by CalculateSize and written by WriteTo as the field-3
        /// length prefix.
        /// </summary>
        private int __lukcy_id__packed_size;
        private readonly global::System.Collections.Generic.List<uint> __lukcy_id = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lukcy_id", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public global::System.Collections.Generic.List<uint> lukcy_id
        {
            get { return __lukcy_id; }
        }
        public bool lukcy_idSpecified
        {
            get { return lukcy_id.Count > 0; }
        }
        private uint __total_num;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_num", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint total_num
        {
            get { return __total_num; }
            // The setter raises the flag, so total_num 0 is written as tag 32 followed by one
            // byte.
            set { __total_num = value; __total_numSpecified = true; }
        }
        private bool __total_numSpecified;
        public bool total_numSpecified
        {
            get { return __total_numSpecified; }
            set { __total_numSpecified = value; }
        }

        /// <summary>
        /// Packed size for total_take_list under field 5. It follows the same fill-then-write order
        /// as the other three packed sizes.
        /// </summary>
        private int __total_take_list__packed_size;
        private readonly global::System.Collections.Generic.List<uint> __total_take_list = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_take_list", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public global::System.Collections.Generic.List<uint> total_take_list
        {
            get { return __total_take_list; }
        }
        public bool total_take_listSpecified
        {
            get { return total_take_list.Count > 0; }
        }
        private uint __reset_num;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reset_num", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint reset_num
        {
            get { return __reset_num; }
            set { __reset_num = value; __reset_numSpecified = true; }
        }
        private bool __reset_numSpecified;
        public bool reset_numSpecified
        {
            get { return __reset_numSpecified; }
            set { __reset_numSpecified = value; }
        }

        /// <summary>
        /// Embedded log entries are written unpacked, with a tag and length prefix for each entry,
        /// unlike the uint lists, which share one prefix.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SpActSecretLog> __log = new global::System.Collections.Generic.List<SpActSecretLog>();

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SpActSecretLog> log
        {
            get { return __log; }
        }
        public bool logSpecified
        {
            get { return log.Count > 0; }
        }
        private uint __last_update_min;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"last_update_min", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint last_update_min
        {
            get { return __last_update_min; }
            set { __last_update_min = value; __last_update_minSpecified = true; }
        }
        private bool __last_update_minSpecified;
        public bool last_update_minSpecified
        {
            get { return __last_update_minSpecified; }
            set { __last_update_minSpecified = value; }
        }
        /// <summary>
        /// Packed lists use wire type 2 with a single tag, a single length and then the bare
        /// varints without per-element tags. The tags are 10 for box_list, 18 for take_list, 26 for
        /// lukcy_id and 42 for total_take_list. The scalar uints use 32, 48 and 64, and log entries
        /// use 58.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (box_listSpecified)
            {
                _output.WriteTag(1 << 3 | 2);  // tag = field number << 3 | WireType
                // The length written here is the value CalculateSize stored, not one recomputed
                // now. The list must not change between CalculateSize and WriteTo, or the prefix
                // will no longer match the bytes that follow.
                _output.WriteLength(__box_list__packed_size);
                for(int i = 0; i < box_list.Count; ++i)
                {
                    // The elements follow with no tags of their own; the reader relies on the
                    // length prefix to know where the run ends.
                    _output.WriteUInt32(__box_list[i]);
                }
            }
            if (take_listSpecified)
            {
                _output.WriteTag(2 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteLength(__take_list__packed_size);
                for(int i = 0; i < take_list.Count; ++i)
                {
                    _output.WriteUInt32(__take_list[i]);
                }
            }
            if (lukcy_idSpecified)
            {
                _output.WriteTag(3 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteLength(__lukcy_id__packed_size);
                for(int i = 0; i < lukcy_id.Count; ++i)
                {
                    _output.WriteUInt32(__lukcy_id[i]);
                }
            }
            if (total_numSpecified)
            {
                _output.WriteTag(4 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__total_num);
            }
            if (total_take_listSpecified)
            {
                _output.WriteTag(5 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteLength(__total_take_list__packed_size);
                for(int i = 0; i < total_take_list.Count; ++i)
                {
                    _output.WriteUInt32(__total_take_list[i]);
                }
            }
            if (reset_numSpecified)
            {
                _output.WriteTag(6 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__reset_num);
            }
            if (logSpecified)
            {
                for(int i = 0; i < log.Count; ++i)
                {
                    _output.WriteTag(7 << 3 | 2);  // tag = field number << 3 | WireType
                    // Each entry's prefix comes from that entry's cached size, which this class's
                    // CalculateSize refreshes first.
                    _output.WriteLength(__log[i].GetSize());
                    __log[i].WriteTo(_output);
                }
            }
            if (last_update_minSpecified)
            {
                _output.WriteTag(8 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__last_update_min);
            }
        }
        /// <summary>
        /// Reads until ReadTag returns 0. The uint lists and log accumulate across occurrences,
        /// while total_num, reset_num and last_update_min keep the last value.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while((_tag = _input.ReadTag()) != 0u)
            { 
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Bounded reader for an embedded occurrence; it stops at the position given by the length
        /// prefix.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int _length = _input.ReadLength();
            long _end = _input.Position + _length;
            while (_input.Position < _end)
            {
                uint _tag = _input.ReadTag(); // _tag can not zero, because position not equal _end
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// The uint list fields accept both encodings. A length-delimited occurrence is unpacked
        /// into many values, and any other wire type is read as a single value. Because every
        /// occurrence appends, several packed or unpacked chunks for the same field are joined in
        /// arrival order.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (_field_number)
            {
                case 1:
                {
                    // Example: the bytes 3, 1, 172, 2 after the tag give length 3 and an end three
                    // bytes further on. Values 1 and 300 are then read until Position reaches that
                    // end.
                    if (_wire_type == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                    {
                        int _length = _input.ReadLength();
                        long _end = _input.Position + _length;
                        while (_input.Position < _end)
                        {
                            uint value = _input.ReadUInt32();
                            box_list.Add(value);
                        }
                    } 
                    else
                    {
                        // A non-packed occurrence carries one varint directly after its tag.
                        uint value = _input.ReadUInt32();
                        box_list.Add(value);
                    }
                    break;
                }
                case 2:
                {
                    if (_wire_type == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                    {
                        int _length = _input.ReadLength();
                        long _end = _input.Position + _length;
                        while (_input.Position < _end)
                        {
                            uint value = _input.ReadUInt32();
                            take_list.Add(value);
                        }
                    } 
                    else
                    {
                        uint value = _input.ReadUInt32();
                        take_list.Add(value);
                    }
                    break;
                }
                case 3:
                {
                    if (_wire_type == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                    {
                        int _length = _input.ReadLength();
                        long _end = _input.Position + _length;
                        while (_input.Position < _end)
                        {
                            uint value = _input.ReadUInt32();
                            lukcy_id.Add(value);
                        }
                    } 
                    else
                    {
                        uint value = _input.ReadUInt32();
                        lukcy_id.Add(value);
                    }
                    break;
                }
                case 4:
                {
                    total_num = _input.ReadUInt32();
                    break;
                }
                case 5:
                {
                    // Same dual decoding for field 5, so a writer that does not pack
                    // total_take_list is also accepted.
                    if (_wire_type == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                    {
                        int _length = _input.ReadLength();
                        long _end = _input.Position + _length;
                        while (_input.Position < _end)
                        {
                            uint value = _input.ReadUInt32();
                            total_take_list.Add(value);
                        }
                    } 
                    else
                    {
                        uint value = _input.ReadUInt32();
                        total_take_list.Add(value);
                    }
                    break;
                }
                case 6:
                {
                    reset_num = _input.ReadUInt32();
                    break;
                }
                case 7:
                {
                    // Each occurrence becomes a new SpActSecretLog, which is read through its
                    // bounded reader and appended.
                    SpActSecretLog value = new SpActSecretLog();
                    value.InternalReadFrom(_input);
                    log.Add(value);
                    break;
                }
                case 8:
                {
                    last_update_min = _input.ReadUInt32();
                    break;
                }
                default:
                    _input.SkipField(_wire_type);
                    break;
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Recomputes _size and the packed sizes of the lists that are present. An absent list
        /// keeps whatever packed size it had before, which WriteTo ignores because it skips absent
        /// lists.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            {
                if (box_listSpecified)
                {
                    // The packed size is the sum of the element varint lengths, and the field then
                    // costs one tag byte, the length prefix and that sum. Example: box_list {1,
                    // 300} gives a packed size of 1 + 2 = 3, so the field takes 1 + 3 + 1 = 5
                    // bytes.
                    int _repeated_variable_size = 0;
                    __box_list__packed_size = 0;
                    for(int i = 0; i < box_list.Count; ++i)
                    {
                        uint val = __box_list[i];
                        __box_list__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(val);
                    }
                    _repeated_variable_size = 1 + __box_list__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__box_list__packed_size);
                    _size += _repeated_variable_size;
                }
                if (take_listSpecified)
                {
                    int _repeated_variable_size = 0;
                    __take_list__packed_size = 0;
                    for(int i = 0; i < take_list.Count; ++i)
                    {
                        uint val = __take_list[i];
                        __take_list__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(val);
                    }
                    _repeated_variable_size = 1 + __take_list__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__take_list__packed_size);
                    _size += _repeated_variable_size;
                }
                if (lukcy_idSpecified)
                {
                    int _repeated_variable_size = 0;
                    __lukcy_id__packed_size = 0;
                    for(int i = 0; i < lukcy_id.Count; ++i)
                    {
                        uint val = __lukcy_id[i];
                        __lukcy_id__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(val);
                    }
                    _repeated_variable_size = 1 + __lukcy_id__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__lukcy_id__packed_size);
                    _size += _repeated_variable_size;
                }
                if (total_numSpecified)
                {
                    // Scalar counters cost one tag byte plus their varint; total_num 5 adds 2.
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__total_num);
                }
                if (total_take_listSpecified)
                {
                    int _repeated_variable_size = 0;
                    __total_take_list__packed_size = 0;
                    for(int i = 0; i < total_take_list.Count; ++i)
                    {
                        uint val = __total_take_list[i];
                        __total_take_list__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(val);
                    }
                    _repeated_variable_size = 1 + __total_take_list__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__total_take_list__packed_size);
                    _size += _repeated_variable_size;
                }
                if (reset_numSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__reset_num);
                }
                if (logSpecified)
                {
                    int _repeated_size = 0;
                    for(int i = 0; i < log.Count; ++i)
                    {
                        SpActSecretLog val = __log[i];
                        // As elsewhere, operands are evaluated left to right: each entry's
                        // CalculateSize refreshes its cache before GetSize reads it for the
                        // length-prefix cost.
                        _repeated_size += 1 + val.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
                    }
                    _size += _repeated_size;
                }
                if (last_update_minSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__last_update_min);
                }
            }
            return _size;
        }
        private int _size;
    }
}
namespace TALNEVEX
{
    /// <summary>
    /// Wraps up to three optional embedded messages, roll_log, log_lucky and log_reset, under
    /// fields 1 to 3. Each counts as present when non-null, and nothing in this class limits them
    /// to one at a time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpActSecretLog")]
    public sealed class SpActSecretLog : Onemore.Protobuf.IMessage
    {
        private TALNEVEX.SpActSecretLogRoll __roll_log = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roll_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TALNEVEX.SpActSecretLogRoll roll_log
        {
            get { return __roll_log; }
            // The setter stores the given reference, so later changes to that object appear in
            // this message's output once CalculateSize runs again.
            set { __roll_log = value; }
        }
        public bool roll_logSpecified
        {
            get { return __roll_log != null; }
        }
        private TALNEVEX.SpActSecretLogLucky __log_lucky = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"log_lucky", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TALNEVEX.SpActSecretLogLucky log_lucky
        {
            get { return __log_lucky; }
            set { __log_lucky = value; }
        }
        public bool log_luckySpecified
        {
            get { return __log_lucky != null; }
        }
        private TALNEVEX.SpActSecretLogReset __log_reset = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"log_reset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TALNEVEX.SpActSecretLogReset log_reset
        {
            get { return __log_reset; }
            set { __log_reset = value; }
        }
        public bool log_resetSpecified
        {
            get { return __log_reset != null; }
        }
        /// <summary>
        /// Each present child is written as its tag (10, 18 or 26), then the child's cached size,
        /// then the child's own WriteTo output. The cached size must come from a CalculateSize run
        /// on the child's current state.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (roll_logSpecified)
            {
                _output.WriteTag(1 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteLength(__roll_log.GetSize());
                __roll_log.WriteTo(_output);
            }
            if (log_luckySpecified)
            {
                _output.WriteTag(2 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteLength(__log_lucky.GetSize());
                __log_lucky.WriteTo(_output);
            }
            if (log_resetSpecified)
            {
                _output.WriteTag(3 << 3 | 2);  // tag = field number << 3 | WireType
                _output.WriteLength(__log_reset.GetSize());
                __log_reset.WriteTo(_output);
            }
        }
        /// <summary>
        /// Reads until ReadTag returns 0. Each embedded field is handled in ReadOneField.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while((_tag = _input.ReadTag()) != 0u)
            { 
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Bounded reader, which SpSecretTreasure calls for every log entry it reads.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int _length = _input.ReadLength();
            long _end = _input.Position + _length;
            while (_input.Position < _end)
            {
                uint _tag = _input.ReadTag(); // _tag can not zero, because position not equal _end
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// An existing child is reused and read into rather than replaced. A second occurrence of
        /// the same field therefore merges into the first, following the child's own field rules.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (_field_number)
            {
                case 1:
                {
                    // A child is created only when none is set, so reading into a message that
                    // already has one keeps that instance.
                    if (roll_log == null)
                    {
                        roll_log = new TALNEVEX.SpActSecretLogRoll();
                    }
                    roll_log.InternalReadFrom(_input);
                    break;
                }
                case 2:
                {
                    if (log_lucky == null)
                    {
                        log_lucky = new TALNEVEX.SpActSecretLogLucky();
                    }
                    log_lucky.InternalReadFrom(_input);
                    break;
                }
                case 3:
                {
                    if (log_reset == null)
                    {
                        log_reset = new TALNEVEX.SpActSecretLogReset();
                    }
                    log_reset.InternalReadFrom(_input);
                    break;
                }
                default:
                    _input.SkipField(_wire_type);
                    break;
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Each child costs one tag byte, its body size and the varint size of that body length.
        /// Calling the child's CalculateSize first also prepares the child's cache for WriteTo.
        /// Example: a SpActSecretLogRoll with level 3 and time 100 has a 4-byte body, adding 1 + 4
        /// + 1 = 6.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            {
                if (roll_logSpecified)
                {
                    _size += 1 + __roll_log.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__roll_log.GetSize());
                }
                if (log_luckySpecified)
                {
                    _size += 1 + __log_lucky.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__log_lucky.GetSize());
                }
                if (log_resetSpecified)
                {
                    _size += 1 + __log_reset.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__log_reset.GetSize());
                }
            }
            return _size;
        }
        private int _size;
    }
    
}
namespace TALNEVEX
{
    /// <summary>
    /// Four optional uint varints, fields 1 to 4, each with a flag raised by its setter.
    /// SpActSecretLog reads this message through InternalReadFrom and writes it with a length
    /// prefix.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpActSecretLogRoll")]
    public sealed class SpActSecretLogRoll : Onemore.Protobuf.IMessage
    {
        private uint __level;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint level
        {
            get { return __level; }
            // The setter marks the field present, so level 0 is encoded as two bytes rather than
            // left out.
            set { __level = value; __levelSpecified = true; }
        }
        private bool __levelSpecified;
        public bool levelSpecified
        {
            get { return __levelSpecified; }
            set { __levelSpecified = value; }
        }
        private uint __item_id;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint item_id
        {
            get { return __item_id; }
            set { __item_id = value; __item_idSpecified = true; }
        }
        private bool __item_idSpecified;
        public bool item_idSpecified
        {
            get { return __item_idSpecified; }
            set { __item_idSpecified = value; }
        }
        private uint __item_num;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint item_num
        {
            get { return __item_num; }
            set { __item_num = value; __item_numSpecified = true; }
        }
        private bool __item_numSpecified;
        public bool item_numSpecified
        {
            get { return __item_numSpecified; }
            set { __item_numSpecified = value; }
        }
        private uint __time;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Variable)]
        public uint time
        {
            get { return __time; }
            set { __time = value; __timeSpecified = true; }
        }
        private bool __timeSpecified;
        public bool timeSpecified
        {
            get { return __timeSpecified; }
            set { __timeSpecified = value; }
        }
        /// <summary>
        /// Writes the present fields with tags 8, 16, 24 and 32, each followed by a varint. The
        /// cache check only fills _size, which a parent reads for the length prefix.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (levelSpecified)
            {
                _output.WriteTag(1 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__level);
            }
            if (item_idSpecified)
            {
                _output.WriteTag(2 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__item_id);
            }
            if (item_numSpecified)
            {
                _output.WriteTag(3 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__item_num);
            }
            if (timeSpecified)
            {
                _output.WriteTag(4 << 3 | 0);  // tag = field number << 3 | WireType
                _output.WriteUInt32(__time);
            }
        }
        /// <summary>
        /// Reads until ReadTag returns 0. A repeated field keeps its last value.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while((_tag = _input.ReadTag()) != 0u)
            { 
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Reads the length prefix and parses fields up to that absolute end; this is the path
        /// SpActSecretLog uses.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int _length = _input.ReadLength();
            long _end = _input.Position + _length;
            while (_input.Position < _end)
            {
                uint _tag = _input.ReadTag(); // _tag can not zero, because position not equal _end
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// All four known fields are read as varints through their setters. Other numbers go to
        /// SkipField with their wire type.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (_field_number)
            {
                case 1:
                {
                    level = _input.ReadUInt32();
                    break;
                }
                case 2:
                {
                    item_id = _input.ReadUInt32();
                    break;
                }
                case 3:
                {
                    item_num = _input.ReadUInt32();
                    break;
                }
                case 4:
                {
                    time = _input.ReadUInt32();
                    break;
                }
                default:
                    _input.SkipField(_wire_type);
                    break;
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: level 2, item_id 70000, item_num 1 and time unset. Since 70000 needs seventeen
        /// bits and so three varint bytes, the total is (1 + 1) + (1 + 3) + (1 + 1) = 8.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            {
                if (levelSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__level);
                }
                if (item_idSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__item_id);
                }
                if (item_numSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__item_num);
                }
                if (timeSpecified)
                {
                    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__time);
                }
            }
            return _size;
        }
        /// <summary>
        /// Cached body size that a parent reads for this message's length prefix. It is refreshed
        /// whenever the parent's CalculateSize calls this class's CalculateSize.
        /// </summary>
        private int _size;
    }
    
}
