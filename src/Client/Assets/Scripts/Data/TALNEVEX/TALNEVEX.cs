/*
 * Protocol Buffers message classes that each hold optional scalar, string, nested-message and
 * repeated fields and convert them to and from the protobuf wire format through the
 * Onemore.Protobuf stream types. Writing takes two passes: CalculateSize walks the fields and
 * nested messages, storing each message's byte count in _size and each packed list's payload
 * length, and WriteTo then emits tags, length prefixes and values from those stored numbers.
 * Parsing starts with ReadFrom on an outer message, which hands each tag to ReadOneField; nested
 * messages are parsed with InternalReadFrom, bounded by their length prefix. Scalars track
 * presence with a Specified flag, strings and messages with null, and lists with a non-zero count.
 */
using System.Collections.Generic;

namespace TALNEVEX
{
    /// <summary>
    /// Message with four optional uint fields and four repeated fields. Three of the repeated
    /// fields hold uint values and are written packed. The fourth, allattr, holds nested
    /// FollowerMonsterAttr messages, each written with its own tag and length.
    /// </summary>
    public sealed class FollowerClientBaseInfo : Onemore.Protobuf.IMessage
    {
        /// <summary>
        /// The value and its presence flag are kept apart, so a field set to 0 is still written,
        /// while a field that was never set is left out even though its value also reads 0.
        /// </summary>
        private uint __carry_combo_skill;
        private bool __carry_combo_skillSpecified;

        public uint carry_combo_skill
        {
            get { return __carry_combo_skill; }
            set { __carry_combo_skill = value; __carry_combo_skillSpecified = true; }
        }
        /// <summary>
        /// Clearing this flag drops the field from output and from the size total without resetting
        /// the stored value; assigning the value sets the flag back to true.
        /// </summary>
        public bool carry_combo_skillSpecified
        {
            get { return __carry_combo_skillSpecified; }
            set { __carry_combo_skillSpecified = value; }
        }
        private uint __carry_monster;
        private bool __carry_monsterSpecified;

        public uint carry_monster
        {
            get { return __carry_monster; }
            set { __carry_monster = value; __carry_monsterSpecified = true; }
        }
        public bool carry_monsterSpecified
        {
            get { return __carry_monsterSpecified; }
            set { __carry_monsterSpecified = value; }
        }
        /// <summary>
        /// The list is filled by parsing or by callers adding to it directly. The packed-size field
        /// beside it holds the summed varint length of the elements; only CalculateSize updates it,
        /// and WriteTo uses it as the length prefix.
        /// </summary>
        private List<uint> __master_item_give_level = new List<uint>();
        private int __master_item_give_level__packed_size;

        /// <summary>
        /// There is no setter, so the list is replaced only by clearing it and adding items.
        /// Presence follows the count, so an empty list writes nothing.
        /// </summary>
        public List<uint> master_item_give_level
        {
            get { return __master_item_give_level; }
        }
        public bool master_item_give_levelSpecified
        {
            get { return __master_item_give_level.Count > 0; }
        }
        private uint __allstarcount;
        private bool __allstarcountSpecified;

        public uint allstarcount
        {
            get { return __allstarcount; }
            set { __allstarcount = value; __allstarcountSpecified = true; }
        }
        public bool allstarcountSpecified
        {
            get { return __allstarcountSpecified; }
            set { __allstarcountSpecified = value; }
        }
        /// <summary>
        /// Nested messages cannot be packed, so no packed-size field exists; each element carries
        /// its own tag and length on the wire.
        /// </summary>
        private List<FollowerMonsterAttr> __allattr = new List<FollowerMonsterAttr>();

        public List<FollowerMonsterAttr> allattr
        {
            get { return __allattr; }
        }
        public bool allattrSpecified
        {
            get { return __allattr.Count > 0; }
        }
        private List<uint> __all_combo_id = new List<uint>();
        private int __all_combo_id__packed_size;

        public List<uint> all_combo_id
        {
            get { return __all_combo_id; }
        }
        public bool all_combo_idSpecified
        {
            get { return __all_combo_id.Count > 0; }
        }
        private List<uint> __all_combo_star = new List<uint>();
        private int __all_combo_star__packed_size;

        public List<uint> all_combo_star
        {
            get { return __all_combo_star; }
        }
        public bool all_combo_starSpecified
        {
            get { return __all_combo_star.Count > 0; }
        }
        /// <summary>
        /// Needs sizes that match the current field values. The call below recalculates only while
        /// _size is still 0, so after changing fields on a message whose size was already computed,
        /// call CalculateSize again before WriteTo; otherwise the length prefixes no longer match
        /// the bytes written.
        /// </summary>
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            // For a message with no fields set, the computed size is also 0, so this check runs
            // CalculateSize again on every write of an empty message.
            if (_size == 0) CalculateSize();
            if (carry_combo_skillSpecified)
            {
                // Tag = (field number << 3) | wire type: 8 is field 1 with wire type 0 (varint).
                // 16, 32 and 24 elsewhere are fields 2, 4 and 3 as varints.
                _output.WriteTag(8);
                _output.WriteUInt32(__carry_combo_skill);
            }
            if (carry_monsterSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__carry_monster);
            }
            if (master_item_give_levelSpecified)
            {
                // 26 = (3 << 3) | 2, a length-delimited record for field 3. The packed encoding
                // writes one tag and one length, followed by the bare varints with no tag for each
                // element.
                _output.WriteTag(26);
                // The length comes from the packed-size field that CalculateSize set, not from a
                // fresh count, so the list must not change between the two calls.
                _output.WriteLength(__master_item_give_level__packed_size);
                for (int i = 0; i < __master_item_give_level.Count; i += 1)
                    _output.WriteUInt32(__master_item_give_level[i]);
            }
            if (allstarcountSpecified)
            {
                _output.WriteTag(32);
                _output.WriteUInt32(__allstarcount);
            }
            if (allattrSpecified)
                for (int i = 0; i < __allattr.Count; i += 1)
                {
                    // 42 = (5 << 3) | 2. The loop repeats tag, length and body for each element,
                    // the usual layout for a repeated message field.
                    _output.WriteTag(42);
                    // GetSize returns the element's size stored by the parent's CalculateSize, so
                    // the prefix matches what the element's WriteTo then emits.
                    _output.WriteLength(__allattr[i].GetSize());
                    __allattr[i].WriteTo(_output);
                }
            if (all_combo_idSpecified)
            {
                // 50 and 58 below are fields 6 and 7 with wire type 2, packed the same way as
                // field 3.
                _output.WriteTag(50);
                _output.WriteLength(__all_combo_id__packed_size);
                for (int i = 0; i < __all_combo_id.Count; i += 1)
                    _output.WriteUInt32(__all_combo_id[i]);
            }
            if (all_combo_starSpecified)
            {
                _output.WriteTag(58);
                _output.WriteLength(__all_combo_star__packed_size);
                for (int i = 0; i < __all_combo_star.Count; i += 1)
                    _output.WriteUInt32(__all_combo_star[i]);
            }
        }
        /// <summary>
        /// Reads an outer message until ReadTag yields 0. Scalars that are read overwrite the
        /// current values, but list entries are appended, so parsing into an object that already
        /// holds data adds to its lists.
        /// </summary>
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        /// <summary>
        /// Used when this message is nested in another. It reads the length prefix and parses
        /// fields until the stream position reaches start + length. For example, a prefix of 5 read
        /// at position 20 stops the loop at position 25.
        /// </summary>
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        /// <summary>
        /// Splits the tag into field number and wire type. The field number picks the member, and
        /// the wire type decides between packed and single encodings and tells SkipField how much
        /// to step over for unknown fields.
        /// </summary>
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        // Going through the property setter marks the field as specified, so a
                        // value that is parsed is written again on the next serialization.
                        carry_combo_skill = _input.ReadUInt32();
                        break;
                    }
                case 2:
                    {
                        carry_monster = _input.ReadUInt32();
                        break;
                    }
                case 3:
                    {
                        // Repeated uint fields are accepted both ways: a length-delimited block
                        // holding many varints, or a single varint per tag. This reads data from
                        // senders that pack and from senders that do not.
                        if (wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            // The block end is fixed before the loop. For example, length 3 at
                            // position 10 reads varints until position 13, which could be three
                            // 1-byte values or one 1-byte and one 2-byte value.
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                            {
                                uint value = _input.ReadUInt32();
                                master_item_give_level.Add(value);
                            }
                        }
                        else
                        {
                            // Unpacked form: one tag carries exactly one value, and it is appended
                            // like the packed elements.
                            uint value = _input.ReadUInt32();
                            master_item_give_level.Add(value);
                        }
                        break;
                    }
                case 4:
                    {
                        allstarcount = _input.ReadUInt32();
                        break;
                    }
                case 5:
                    {
                        // Each occurrence of field 5 creates a fresh element, so repeated tags
                        // build the list in wire order.
                        FollowerMonsterAttr value = new FollowerMonsterAttr();
                        value.InternalReadFrom(_input);
                        allattr.Add(value);
                        break;
                    }
                case 6:
                    {
                        if (wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                            {
                                uint value = _input.ReadUInt32();
                                all_combo_id.Add(value);
                            }
                        }
                        else
                        {
                            uint value = _input.ReadUInt32();
                            all_combo_id.Add(value);
                        }
                        break;
                    }
                case 7:
                    {
                        if (wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                            {
                                uint value = _input.ReadUInt32();
                                all_combo_star.Add(value);
                            }
                        }
                        else
                        {
                            uint value = _input.ReadUInt32();
                            all_combo_star.Add(value);
                        }
                        break;
                    }
                default:
                    // Unknown field numbers are skipped by wire type, so data carrying fields this
                    // class lacks still parses.
                    _input.SkipField(wire);
                    break;
            }
        }
        /// <summary>
        /// Byte count from the last CalculateSize. GetSize only returns it and never recomputes,
        /// and it stays 0 until CalculateSize runs.
        /// </summary>
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Recomputes the whole total from scratch and, as side effects, refreshes every
        /// packed-size field and the stored size of every nested element. WriteTo depends on all
        /// three.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (carry_combo_skillSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__carry_combo_skill);
            if (carry_monsterSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__carry_monster);
            if (master_item_give_levelSpecified)
            {
                int dataSize = 0;
                // Reset before summing, so running CalculateSize again after the list has changed
                // gives the new length instead of adding to the old one.
                __master_item_give_level__packed_size = 0;
                for (int i = 0; i < __master_item_give_level.Count; i += 1)
                {
                    uint element = __master_item_give_level[i];
                    __master_item_give_level__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                // Tag byte + length prefix + payload. For the list [1, 300]: payload 1 + 2 = 3,
                // prefix 1 byte, so 1 + 3 + 1 = 5 bytes.
                dataSize = 1 + __master_item_give_level__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__master_item_give_level__packed_size);
                _size += dataSize;
            }
            if (allstarcountSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__allstarcount);
            if (allattrSpecified)
            {
                int dataSize = 0;
                for (int i = 0; i < __allattr.Count; i += 1)
                {
                    FollowerMonsterAttr element = __allattr[i];
                    // CalculateSize is called first, so that the GetSize on the next line and the
                    // GetSize later in WriteTo both see this element's current size.
                    int elementSize = element.CalculateSize();
                    // An element with no fields set still costs 2 bytes: one tag byte and a 1-byte
                    // length prefix of 0.
                    dataSize += 1 + elementSize + Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
                }
                _size += dataSize;
            }
            if (all_combo_idSpecified)
            {
                int dataSize = 0;
                __all_combo_id__packed_size = 0;
                for (int i = 0; i < __all_combo_id.Count; i += 1)
                {
                    uint element = __all_combo_id[i];
                    __all_combo_id__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                dataSize = 1 + __all_combo_id__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__all_combo_id__packed_size);
                _size += dataSize;
            }
            if (all_combo_starSpecified)
            {
                int dataSize = 0;
                __all_combo_star__packed_size = 0;
                for (int i = 0; i < __all_combo_star.Count; i += 1)
                {
                    uint element = __all_combo_star[i];
                    __all_combo_star__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                dataSize = 1 + __all_combo_star__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__all_combo_star__packed_size);
                _size += dataSize;
            }
            return _size;
        }
    }
    /// <summary>
    /// Message with an optional uint id and a list of nested FollowerMonsterClient messages. Each
    /// list entry goes out under field 2 with its own length prefix.
    /// </summary>
    public sealed class FollowerComboClient : Onemore.Protobuf.IMessage
    {
        private uint __id;
        private bool __idSpecified;

        public uint id
        {
            get { return __id; }
            set { __id = value; __idSpecified = true; }
        }
        public bool idSpecified
        {
            get { return __idSpecified; }
            set { __idSpecified = value; }
        }
        private List<FollowerMonsterClient> __monster = new List<FollowerMonsterClient>();

        public List<FollowerMonsterClient> monster
        {
            get { return __monster; }
        }
        public bool monsterSpecified
        {
            get { return __monster.Count > 0; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            // Same rule as the other classes: sizes are recalculated only when _size is 0, so call
            // CalculateSize after changes to id or monster.
            if (_size == 0) CalculateSize();
            if (idSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__id);
            }
            if (monsterSpecified)
                for (int i = 0; i < __monster.Count; i += 1)
                {
                    // 18 = (2 << 3) | 2, a length-delimited record for field 2.
                    _output.WriteTag(18);
                    _output.WriteLength(__monster[i].GetSize());
                    __monster[i].WriteTo(_output);
                }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    id = _input.ReadUInt32();
                    break;
                case 2:
                    {
                        // Each field-2 record becomes a new list entry. InternalReadFrom reads the
                        // entry's length and stops at its end, and the outer loop then resumes
                        // after it.
                        FollowerMonsterClient value = new FollowerMonsterClient();
                        value.InternalReadFrom(_input);
                        monster.Add(value);
                        break;
                    }
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Before the list total is added, CalculateSize runs on every entry, so the entries'
        /// stored sizes are current when WriteTo writes their length prefixes.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (idSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__id);
            if (monsterSpecified)
            {
                int dataSize = 0;
                for (int i = 0; i < __monster.Count; i += 1)
                {
                    FollowerMonsterClient element = __monster[i];
                    int elementSize = element.CalculateSize();
                    dataSize += 1 + elementSize + Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
                }
                _size += dataSize;
            }
            return _size;
        }
    }
    /// <summary>
    /// Message holding one optional nested FollowerMonsterPB and an optional double percent,
    /// written as fields 1 and 2.
    /// </summary>
    public sealed class FollowerMonsterClient : Onemore.Protobuf.IMessage
    {
        /// <summary>
        /// No separate flag: presence is simply a non-null reference, so setting it to null drops
        /// field 1 from output.
        /// </summary>
        private FollowerMonsterPB __monster;
        public FollowerMonsterPB monster
        {
            get { return __monster; }
            set { __monster = value; }
        }
        public bool monsterSpecified
        {
            get { return __monster != null; }
        }
        private double __percent;
        private bool __percentSpecified;

        public double percent
        {
            get { return __percent; }
            set { __percent = value; __percentSpecified = true; }
        }
        public bool percentSpecified
        {
            get { return __percentSpecified; }
            set { __percentSpecified = value; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0) CalculateSize();
            if (monsterSpecified)
            {
                // 10 = (1 << 3) | 2, a length-delimited record for the nested message, whose body
                // size comes from the size stored during CalculateSize.
                _output.WriteTag(10);
                _output.WriteLength(__monster.GetSize());
                __monster.WriteTo(_output);
            }
            if (percentSpecified)
            {
                // 17 = (2 << 3) | 1: wire type 1 is the fixed 64-bit encoding used for doubles.
                _output.WriteTag(17);
                _output.WriteDouble(__percent);
            }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    // An existing nested message is reused, so a second field-1 record, or a parse
                    // into a populated object, merges into it rather than replacing it: its
                    // scalars are overwritten and its lists keep growing.
                    if (monster == null)
                        monster = new FollowerMonsterPB();
                    monster.InternalReadFrom(_input);
                    break;
                case 2:
                    percent = _input.ReadDouble();
                    break;
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            if (monsterSpecified)
                _size += 1 + __monster.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__monster.GetSize());
            if (percentSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeDoubleSize(__percent);
            return _size;
        }
    }
    /// <summary>
    /// Message with two optional uint fields, talkid and talk_index, written as varints under
    /// fields 1 and 2. It holds no lists or nested messages, so its size depends only on the two
    /// values and their flags.
    /// </summary>
    public sealed class FollowerTalkData : Onemore.Protobuf.IMessage
    {
        private uint __talkid;
        private bool __talkidSpecified;

        public uint talkid
        {
            get { return __talkid; }
            set { __talkid = value; __talkidSpecified = true; }
        }
        public bool talkidSpecified
        {
            get { return __talkidSpecified; }
            set { __talkidSpecified = value; }
        }
        private uint __talk_index;
        private bool __talk_indexSpecified;

        public uint talk_index
        {
            get { return __talk_index; }
            set { __talk_index = value; __talk_indexSpecified = true; }
        }
        public bool talk_indexSpecified
        {
            get { return __talk_indexSpecified; }
            set { __talk_indexSpecified = value; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            // Even here the stored size must be current, because an outer message writes this
            // message's length prefix from GetSize before calling WriteTo.
            if (_size == 0) CalculateSize();
            if (talkidSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__talkid);
            }
            if (talk_indexSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__talk_index);
            }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    talkid = _input.ReadUInt32();
                    break;
                case 2:
                    talk_index = _input.ReadUInt32();
                    break;
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Each field counts as 1 tag byte plus its varint length. For example, talkid = 5 and
        /// talk_index = 200 give (1 + 1) + (1 + 2) = 5 bytes.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (talkidSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__talkid);
            if (talk_indexSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__talk_index);
            return _size;
        }
    }
    /// <summary>
    /// Message with an optional uint box_id (field 1) and an optional bool has_taken (field 2),
    /// both varint-encoded.
    /// </summary>
    public sealed class SpActSecretBox : Onemore.Protobuf.IMessage
    {
        private uint __box_id;
        private bool __box_idSpecified;

        public uint box_id
        {
            get { return __box_id; }
            set { __box_id = value; __box_idSpecified = true; }
        }
        public bool box_idSpecified
        {
            get { return __box_idSpecified; }
            set { __box_idSpecified = value; }
        }
        /// <summary>
        /// has_taken = false is still written once set, since presence comes from the separate flag
        /// and not from the value.
        /// </summary>
        private bool __has_taken;
        private bool __has_takenSpecified;

        public bool has_taken
        {
            get { return __has_taken; }
            set { __has_taken = value; __has_takenSpecified = true; }
        }
        public bool has_takenSpecified
        {
            get { return __has_takenSpecified; }
            set { __has_takenSpecified = value; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0) CalculateSize();
            if (box_idSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__box_id);
            }
            if (has_takenSpecified)
            {
                _output.WriteTag(16);
                // The bool goes out as a one-byte varint, 0 or 1, under tag 16 (field 2, varint).
                _output.WriteBool(__has_taken);
            }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    box_id = _input.ReadUInt32();
                    break;
                case 2:
                    // Setting through the property marks the flag, so a parsed false is kept as
                    // present and written back out.
                    has_taken = _input.ReadBool();
                    break;
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            if (box_idSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__box_id);
            // A bool field always costs 1 tag byte plus 1 value byte, 2 bytes in all.
            if (has_takenSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__has_taken);
            return _size;
        }
    }
    /// <summary>
    /// Message with an optional uint level and a packed list of uint box ids. The list's packed
    /// length is computed in CalculateSize and used by WriteTo.
    /// </summary>
    public sealed class SpActSecretAddBox : Onemore.Protobuf.IMessage
    {
        private uint __level;
        private bool __levelSpecified;

        public uint level
        {
            get { return __level; }
            set { __level = value; __levelSpecified = true; }
        }
        public bool levelSpecified
        {
            get { return __levelSpecified; }
            set { __levelSpecified = value; }
        }
        /// <summary>
        /// The packed-size field is meaningful only after CalculateSize; WriteTo writes it directly
        /// as the length of the packed block.
        /// </summary>
        private List<uint> __box_id = new List<uint>();
        private int __box_id__packed_size;

        public List<uint> box_id
        {
            get { return __box_id; }
        }
        public bool box_idSpecified
        {
            get { return __box_id.Count > 0; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0) CalculateSize();
            if (levelSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__level);
            }
            if (box_idSpecified)
            {
                // 18 = (2 << 3) | 2: the whole list is one length-delimited block of varints.
                _output.WriteTag(18);
                _output.WriteLength(__box_id__packed_size);
                for (int i = 0; i < __box_id.Count; i += 1)
                    _output.WriteUInt32(__box_id[i]);
            }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    level = _input.ReadUInt32();
                    break;
                case 2:
                    {
                        // Packed and unpacked encodings are both read, and each appends to the
                        // same list.
                        if (wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                            {
                                uint value = _input.ReadUInt32();
                                box_id.Add(value);
                            }
                        }
                        else
                        {
                            uint value = _input.ReadUInt32();
                            box_id.Add(value);
                        }
                        break;
                    }
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            if (levelSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__level);
            if (box_idSpecified)
            {
                int dataSize = 0;
                __box_id__packed_size = 0;
                for (int i = 0; i < __box_id.Count; i += 1)
                {
                    uint element = __box_id[i];
                    __box_id__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                // For box ids [7, 128]: payload 1 + 2 = 3, prefix 1, tag 1, giving 5 bytes.
                dataSize = 1 + __box_id__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__box_id__packed_size);
                _size += dataSize;
            }
            return _size;
        }
    }
    /// <summary>
    /// Message with a repeated nested killdragondata list (field 1) and optional uint time and
    /// usetime (fields 2 and 3).
    /// </summary>
    public sealed class killdragonrankdata : Onemore.Protobuf.IMessage
    {
        private List<killdragondata> __roledata = new List<killdragondata>();

        public List<killdragondata> roledata
        {
            get { return __roledata; }
        }
        public bool roledataSpecified
        {
            get { return __roledata.Count > 0; }
        }
        private uint __time;
        private bool __timeSpecified;

        public uint time
        {
            get { return __time; }
            set { __time = value; __timeSpecified = true; }
        }
        public bool timeSpecified
        {
            get { return __timeSpecified; }
            set { __timeSpecified = value; }
        }
        private uint __usetime;
        private bool __usetimeSpecified;

        public uint usetime
        {
            get { return __usetime; }
            set { __usetime = value; __usetimeSpecified = true; }
        }
        public bool usetimeSpecified
        {
            get { return __usetimeSpecified; }
            set { __usetimeSpecified = value; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0) CalculateSize();
            // Each roledata element goes out as its own tag-10 record (field 1, length-delimited),
            // followed by the scalar fields. Field order on the wire follows the order of these
            // blocks.
            if (roledataSpecified)
                for (int i = 0; i < __roledata.Count; i += 1)
                {
                    _output.WriteTag(10);
                    _output.WriteLength(__roledata[i].GetSize());
                    __roledata[i].WriteTo(_output);
                }
            if (timeSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__time);
            }
            if (usetimeSpecified)
            {
                // 24 = (3 << 3) | 0, field 3 as a varint.
                _output.WriteTag(24);
                _output.WriteUInt32(__usetime);
            }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                // Each nested record parsed becomes a new list entry; existing entries are kept,
                // so parsing twice doubles the list.
                case 1:
                    {
                        killdragondata value = new killdragondata();
                        value.InternalReadFrom(_input);
                        roledata.Add(value);
                        break;
                    }
                case 2:
                    {
                        time = _input.ReadUInt32();
                        break;
                    }
                case 3:
                    {
                        usetime = _input.ReadUInt32();
                        break;
                    }
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Nested sizes are recomputed and stored per element, so WriteTo can write each prefix
        /// from GetSize without walking the element again.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (roledataSpecified)
            {
                int dataSize = 0;
                for (int i = 0; i < __roledata.Count; i += 1)
                {
                    killdragondata element = __roledata[i];
                    int elementSize = element.CalculateSize();
                    dataSize += 1 + elementSize + Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
                }
                _size += dataSize;
            }
            if (timeSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__time);
            if (usetimeSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__usetime);
            return _size;
        }
    }
    /// <summary>
    /// Message with two optional strings, roleid and rolename, written as length-delimited fields 1
    /// and 2.
    /// </summary>
    public sealed class killdragondata : Onemore.Protobuf.IMessage
    {
        /// <summary>
        /// Null means the field is absent. The getter below turns null into an empty string, so
        /// reading the property cannot tell an unset field from an empty one; the Specified
        /// property can.
        /// </summary>
        private string __roleid;

        public string roleid
        {
            get { return __roleid ?? ""; }
            // Assigning an empty string marks the field present and it is written with length 0,
            // while assigning null removes it from output.
            set { __roleid = value; }
        }
        public bool roleidSpecified
        {
            get { return __roleid != null; }
        }
        private string __rolename;

        public string rolename
        {
            get { return __rolename ?? ""; }
            set { __rolename = value; }
        }
        public bool rolenameSpecified
        {
            get { return __rolename != null; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0) CalculateSize();
            if (roleidSpecified)
            {
                _output.WriteTag(10);
                // 10 and 18 are fields 1 and 2 with wire type 2, the encoding used for strings.
                _output.WriteString(__roleid);
            }
            if (rolenameSpecified)
            {
                _output.WriteTag(18);
                _output.WriteString(__rolename);
            }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    // Parsed strings go through the setter and so count as present even when
                    // empty.
                    roleid = _input.ReadString();
                    break;
                case 2:
                    rolename = _input.ReadString();
                    break;
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            // One tag byte is added to the figure ComputeStringSize returns for the string.
            if (roleidSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__roleid);
            if (rolenameSpecified)
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__rolename);
            return _size;
        }
    }
    /// <summary>
    /// Message holding only a repeated list of nested RankDataLua records under field 1. With an
    /// empty list it writes nothing and its size is 0.
    /// </summary>
    public sealed class RankListLua : Onemore.Protobuf.IMessage
    {
        private List<RankDataLua> __rankdata = new List<RankDataLua>();

        public List<RankDataLua> rankdata
        {
            get { return __rankdata; }
        }
        public bool rankdataSpecified
        {
            get { return __rankdata.Count > 0; }
        }
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0) CalculateSize();
            // Each element's length prefix uses the size stored when this message's CalculateSize
            // called the element's CalculateSize.
            if (rankdataSpecified)
                for (int i = 0; i < __rankdata.Count; i += 1)
                {
                    _output.WriteTag(10);
                    _output.WriteLength(__rankdata[i].GetSize());
                    __rankdata[i].WriteTo(_output);
                }
        }
        public void ReadFrom(Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        // Parsing appends, so a single instance reused across messages keeps the
                        // entries from earlier parses unless the list is cleared first.
                        RankDataLua value = new RankDataLua();
                        value.InternalReadFrom(_input);
                        rankdata.Add(value);
                        break;
                    }
                default:
                    _input.SkipField(wire);
                    break;
            }
        }
        private int _size;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// The total is the sum over elements of tag byte + length prefix + body. For example, two
        /// elements of 10 and 200 bytes give (1 + 1 + 10) + (1 + 2 + 200) = 215 bytes, since 200
        /// needs a 2-byte prefix.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (rankdataSpecified)
            {
                int dataSize = 0;
                for (int i = 0; i < __rankdata.Count; i += 1)
                {
                    RankDataLua element = __rankdata[i];
                    int elementSize = element.CalculateSize();
                    dataSize += 1 + elementSize + Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
                }
                _size += dataSize;
            }
            return _size;
        }
    }
}
