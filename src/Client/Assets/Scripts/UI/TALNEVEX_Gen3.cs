/*
 * Defines message classes that each encode and decode their own fields in the protobuf wire format
 * through the Onemore.Protobuf streams. Every class follows the same cycle. CalculateSize caches
 * the encoded byte count in _size, WriteTo emits one tag and value per set field, and ReadFrom or
 * InternalReadFrom loop over tags and hand each one to ReadOneField. Scalar fields track presence
 * with a separate flag, while strings count as present when they are non-null. TreasuresLines
 * nests TreasuresItemBrief messages, so its size pass must also size each child before the
 * children are written with length prefixes.
 */
namespace TALNEVEX
{
    /// <summary>
    /// Five optional varint fields, numbered 1 to 5; id is signed, and level, highlv, luckyvalue
    /// and cdtime are unsigned.
    /// </summary>
    public sealed class DragonSoulInfo : Onemore.Protobuf.IMessage
    {
        /// <summary>
        /// Each scalar has a backing value plus a presence flag, and the flag alone decides whether
        /// WriteTo and CalculateSize include the field.
        /// </summary>
        private int __id;
        private bool __idSpecified;
        public int id
        {
            get { return __id; }
            // Assigning any value, even 0, marks the field present, so an explicit 0 is still
            // written to the stream.
            set { __id = value; __idSpecified = true; }
        }
        public bool idSpecified
        {
            get { return __idSpecified; }
            // Clearing the flag leaves the stored value untouched; later reads of id still return
            // it, but it is no longer serialized.
            set { __idSpecified = value; }
        }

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

        private uint __highlv;
        private bool __highlvSpecified;
        public uint highlv
        {
            get { return __highlv; }
            set { __highlv = value; __highlvSpecified = true; }
        }
        public bool highlvSpecified
        {
            get { return __highlvSpecified; }
            set { __highlvSpecified = value; }
        }

        private uint __luckyvalue;
        private bool __luckyvalueSpecified;
        public uint luckyvalue
        {
            get { return __luckyvalue; }
            set { __luckyvalue = value; __luckyvalueSpecified = true; }
        }
        public bool luckyvalueSpecified
        {
            get { return __luckyvalueSpecified; }
            set { __luckyvalueSpecified = value; }
        }

        private uint __cdtime;
        private bool __cdtimeSpecified;
        public uint cdtime
        {
            get { return __cdtime; }
            set { __cdtime = value; __cdtimeSpecified = true; }
        }
        public bool cdtimeSpecified
        {
            get { return __cdtimeSpecified; }
            set { __cdtimeSpecified = value; }
        }
  
        /// <summary>
        /// Fields are written in field-number order, and only those whose flag is set; a message
        /// with nothing set writes zero bytes.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            // _size is 0 both before any size pass and for an empty message, so an empty message
            // recomputes its size on every write. A nonzero cached size is reused without
            // recomputation, so call CalculateSize after changing fields if a parent will prefix
            // this message with GetSize.
            if (_size == 0)
            {
                CalculateSize();
            }
            if (idSpecified)
            {
                // A tag is (field number << 3) | wire type; 8 is field 1 with wire type 0
                // (varint), and 16, 24, 32, 40 continue the same pattern for fields 2 to 5.
                _output.WriteTag(8);
                _output.WriteInt32(__id);
            }
            if (levelSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__level);
            }
            if (highlvSpecified)
            {
                _output.WriteTag(24);
                _output.WriteUInt32(__highlv);
            }
            if (luckyvalueSpecified)
            {
                _output.WriteTag(32);
                _output.WriteUInt32(__luckyvalue);
            }
            if (cdtimeSpecified)
            {
                _output.WriteTag(40);
                _output.WriteUInt32(__cdtime);
            }
        }

	    /// <summary>
	    /// Reads a top-level message until ReadTag yields 0. Field numbers start at 1, so a real
	    /// tag is never 0. Existing values are overwritten only for the fields that appear.
	    /// </summary>
	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       /// <summary>
       /// Reads a length-prefixed embedded copy of this message, for example as a list element
       /// inside a parent message, and stops at the prefixed boundary instead of at the end of
       /// input.
       /// </summary>
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            // The end position is fixed before the loop. With a prefix of 6, a start at position
            // 10 reads fields until Position reaches 16.
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Splits the tag into wire type and field number. Known numbers go through the public
        /// setters, so each decoded field is flagged as present.
        /// </summary>
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                case 1:
                {
                    // If the same field number appears twice, the later value replaces the earlier
                    // one.
                    id = _input.ReadInt32();
                    break;
                }

                case 2:
                {
                    level = _input.ReadUInt32();
                    break;
                }

                case 3:
                {
                    highlv = _input.ReadUInt32();
                    break;
                }

                case 4:
                {
                    luckyvalue = _input.ReadUInt32();
                    break;
                }

                case 5:
                {
                    cdtime = _input.ReadUInt32();
                    break;
                }

                // Unknown field numbers are skipped by their wire type and are not kept, so
                // re-encoding this object drops them.
                default:
                    _input.SkipField(_wireType);
                    break;
            }
        }

        /// <summary>
        /// Cached result of the last CalculateSize; it is not updated when fields change
        /// afterwards.
        /// </summary>
        int _size = 0;
        /// <summary>
        /// Returns the cached count without recomputing it, so it is meaningful only after
        /// CalculateSize has run.
        /// </summary>
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Sums the tag byte and the varint length for each present field. Example: id = 1 and
        /// level = 300 gives (1 + 1) + (1 + 2) = 5, because 300 needs two varint bytes.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (idSpecified)
            {
                // The tag for field numbers 1 to 15 fits in a single varint byte, hence the
                // constant 1.
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__id);
            }
            if (levelSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__level);
            }
            if (highlvSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__highlv);
            }
            if (luckyvalueSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__luckyvalue);
            }
            if (cdtimeSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__cdtime);
            }
            return _size;
        }
    }
  
    /// <summary>
    /// Three optional unsigned varint fields, numbered 1 to 3, that use the same presence-flag,
    /// write, read and size cycle as DragonSoulInfo.
    /// </summary>
    public sealed class DailyDungeonRecord : Onemore.Protobuf.IMessage
    {
        private uint __dailycount;
        private bool __dailycountSpecified;
        public uint dailycount
        {
            get { return __dailycount; }
            // Setting the count to 0 still flags it present, which distinguishes an explicit zero
            // from an absent field.
            set { __dailycount = value; __dailycountSpecified = true; }
        }
        public bool dailycountSpecified
        {
            get { return __dailycountSpecified; }
            set { __dailycountSpecified = value; }
        }

        private uint __weekendcount;
        private bool __weekendcountSpecified;
        public uint weekendcount
        {
            get { return __weekendcount; }
            set { __weekendcount = value; __weekendcountSpecified = true; }
        }
        public bool weekendcountSpecified
        {
            get { return __weekendcountSpecified; }
            set { __weekendcountSpecified = value; }
        }

        private uint __updatetime;
        private bool __updatetimeSpecified;
        public uint updatetime
        {
            get { return __updatetime; }
            set { __updatetime = value; __updatetimeSpecified = true; }
        }
        public bool updatetimeSpecified
        {
            get { return __updatetimeSpecified; }
            set { __updatetimeSpecified = value; }
        }

        /// <summary>
        /// Emits dailycount, weekendcount and updatetime in field order, each only when its flag is
        /// set.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (dailycountSpecified)
            {
                // Tag 8 is field 1, varint; 16 and 24 are fields 2 and 3.
                _output.WriteTag(8);
                _output.WriteUInt32(__dailycount);
            }
            if (weekendcountSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__weekendcount);
            }
            if (updatetimeSpecified)
            {
                _output.WriteTag(24);
                _output.WriteUInt32(__updatetime);
            }
        }

	    /// <summary>
	    /// Consumes tags until ReadTag gives 0 and dispatches each one; fields missing from the
	    /// input keep their current values.
	    /// </summary>
	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       /// <summary>
       /// Bounded variant for an embedded occurrence, limited to the byte count read from the
       /// length prefix.
       /// </summary>
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                case 1:
                {
                    dailycount = _input.ReadUInt32();
                    break;
                }

                case 2:
                {
                    weekendcount = _input.ReadUInt32();
                    break;
                }

                case 3:
                {
                    updatetime = _input.ReadUInt32();
                    break;
                }

                // Any field number other than 1 to 3 is skipped and discarded.
                default:
                    _input.SkipField(_wireType);
                    break;
            }
        }

        int _size = 0;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: dailycount = 2 and updatetime = 200 gives (1 + 1) + (1 + 2) = 5; weekendcount
        /// adds nothing while its flag is clear.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (dailycountSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__dailycount);
            }
            if (weekendcountSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__weekendcount);
            }
            if (updatetimeSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__updatetime);
            }
            return _size;
        }
    }
  
    /// <summary>
    /// Mixes four string fields (1, 3, 4, 5) with one unsigned varint rank (2). Each string's
    /// presence is whether its backing field is null.
    /// </summary>
    public sealed class ProfessionChallengeRankData : Onemore.Protobuf.IMessage
    {
        private string __uid;
        public string uid
        {
            // Getters never return null; an unset string reads as "", so callers cannot tell an
            // absent value from an empty one through this property.
            get { return __uid ?? ""; }
            set { __uid = value; }
        }
        /// <summary>
        /// Presence has no setter. Assigning null makes the field absent, while assigning "" keeps
        /// it present and writes a zero-length string.
        /// </summary>
        public bool uidSpecified
        {
            get { return __uid != null; }
        }

        private uint __rank;
        private bool __rankSpecified;
        public uint rank
        {
            get { return __rank; }
            // rank keeps the explicit flag pattern because a uint cannot be null.
            set { __rank = value; __rankSpecified = true; }
        }
        public bool rankSpecified
        {
            get { return __rankSpecified; }
            set { __rankSpecified = value; }
        }

        private string __name;
        public string name
        {
            get { return __name ?? ""; }
            set { __name = value; }
        }
        public bool nameSpecified
        {
            get { return __name != null; }
        }

        private string __damage;
        public string damage
        {
            get { return __damage ?? ""; }
            set { __damage = value; }
        }
        public bool damageSpecified
        {
            get { return __damage != null; }
        }

        private string __serverName;
        public string serverName
        {
            get { return __serverName ?? ""; }
            set { __serverName = value; }
        }
        public bool serverNameSpecified
        {
            get { return __serverName != null; }
        }

        /// <summary>
        /// Strings are written when non-null and rank when flagged, all in field-number order.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (uidSpecified)
            {
                // Tag 10 is field 1 with wire type 2 (length-delimited), the wire type used for
                // strings; 26, 34 and 42 are fields 3, 4 and 5 with the same wire type.
                _output.WriteTag(10);
                _output.WriteString(__uid);
            }
            if (rankSpecified)
            {
                _output.WriteTag(16);
                // Tag 16 is field 2 as a varint.
                _output.WriteUInt32(__rank);
            }
            if (nameSpecified)
            {
                _output.WriteTag(26);
                _output.WriteString(__name);
            }
            if (damageSpecified)
            {
                // damage travels as a string on the wire, not as a number, so callers must convert
                // it themselves.
                _output.WriteTag(34);
                _output.WriteString(__damage);
            }
            if (serverNameSpecified)
            {
                _output.WriteTag(42);
                _output.WriteString(__serverName);
            }
        }

	    /// <summary>
	    /// Reads until a 0 tag; strings read from the input replace any earlier values.
	    /// </summary>
	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Each decoded string is stored through its setter, which makes it non-null and therefore
        /// present.
        /// </summary>
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                case 1:
                {
                    uid = _input.ReadString();
                    break;
                }

                case 2:
                {
                    rank = _input.ReadUInt32();
                    break;
                }

                case 3:
                {
                    name = _input.ReadString();
                    break;
                }

                case 4:
                {
                    damage = _input.ReadString();
                    break;
                }

                case 5:
                {
                    serverName = _input.ReadString();
                    break;
                }

                // Unrecognised fields are skipped by wire type and lost on re-encode.
                default:
                    _input.SkipField(_wireType);
                    break;
            }
        }

        int _size = 0;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Adds one tag byte per present field plus the string or varint encoding size, and caches
        /// the sum in _size.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (uidSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__uid);
            }
            if (rankSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__rank);
            }
            if (nameSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__name);
            }
            if (damageSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__damage);
            }
            if (serverNameSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__serverName);
            }
            return _size;
        }
    }
  
    /// <summary>
    /// Holds a repeated field 1 of embedded TreasuresItemBrief messages, with each element encoded
    /// as a separate length-prefixed entry.
    /// </summary>
    public sealed class TreasuresLines : Onemore.Protobuf.IMessage
    {
        /// <summary>
        /// The list is created once and is readonly with no setter. Callers modify it in place with
        /// Add or Clear, and it is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TALNEVEX.TreasuresItemBrief> __line = new global::System.Collections.Generic.List<TALNEVEX.TreasuresItemBrief>();
        public global::System.Collections.Generic.List<TALNEVEX.TreasuresItemBrief> line
        {
            get { return __line; }
        }
        /// <summary>
        /// Presence means at least one element, so an empty list writes nothing.
        /// </summary>
        public bool lineSpecified
        {
            get { return __line.Count > 0; }
        }

        /// <summary>
        /// Relies on each element's cached size being current, which the CalculateSize pass of this
        /// class refreshes for every element.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (lineSpecified)
            {
                // Each element gets its own tag 10 (field 1, length-delimited), a length prefix,
                // and then its body.
                for (int i = 0; i < __line.Count; ++i)
                {
                    _output.WriteTag(10);
                    // The length prefix comes from the element's cached GetSize, so the element's
                    // CalculateSize must have run after its last change, or the prefix will not
                    // match the bytes written.
                    _output.WriteLength(__line[i].GetSize());
                    __line[i].WriteTo(_output);
                }
            }
        }

	    /// <summary>
	    /// Reads until a 0 tag. The list is not cleared first, so reading into an existing object
	    /// appends to its current elements.
	    /// </summary>
	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Field 1 reads one embedded element per occurrence; every other number is skipped.
        /// </summary>
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int _fieldNumber = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch(_fieldNumber)
            {
	            case 1:
	            {
	                // Each occurrence creates a fresh element that reads only its own prefixed
	                // bytes through InternalReadFrom before it is appended, so element order
	                // matches stream order.
	                global::TALNEVEX.TreasuresItemBrief val = new global::TALNEVEX.TreasuresItemBrief();
	                val.InternalReadFrom(_input);
	                line.Add(val);
	                break;
	            }
	            default:
	                _input.SkipField(_wireType);
	                break;
            }
        }

        int _size = 0;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// For each element, adds the tag byte, the element body and the varint size of its length
        /// prefix. Calling val.CalculateSize here also refreshes the child cache that WriteTo later
        /// reads.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (lineSpecified)
            {
                int lineSize = 0;
                for (int i = 0; i < __line.Count; ++i)
                {
                    global::TALNEVEX.TreasuresItemBrief val = __line[i];
                    // Example: an element whose body is 5 bytes adds 1 + 5 + 1 = 7, because a
                    // length below 128 needs a one-byte prefix.
                    lineSize += 1 + val.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(val.GetSize());
                }
                _size += lineSize;
            }
            return _size;
        }
    }
  
    /// <summary>
    /// One string field (1), two unsigned varints (2, 3) and one bool (4). The string uses
    /// null-based presence, and the others use explicit flags.
    /// </summary>
    public sealed class TreasRcd : Onemore.Protobuf.IMessage
    {
        private string __rolename;
        public string rolename
        {
            // An unset rolename reads as ""; assign null to make it absent again.
            get { return __rolename ?? ""; }
            set { __rolename = value; }
        }
        public bool rolenameSpecified
        {
            get { return __rolename != null; }
        }

        private uint __itemid;
        private bool __itemidSpecified;
        public uint itemid
        {
            get { return __itemid; }
            set { __itemid = value; __itemidSpecified = true; }
        }
        public bool itemidSpecified
        {
            get { return __itemidSpecified; }
            set { __itemidSpecified = value; }
        }

        private uint __itemcount;
        private bool __itemcountSpecified;
        public uint itemcount
        {
            get { return __itemcount; }
            set { __itemcount = value; __itemcountSpecified = true; }
        }
        public bool itemcountSpecified
        {
            get { return __itemcountSpecified; }
            set { __itemcountSpecified = value; }
        }

        /// <summary>
        /// isprize has its own presence flag, so an explicit false is written, while an unset value
        /// is left out.
        /// </summary>
        private bool __isprize;
        private bool __isprizeSpecified;
        public bool isprize
        {
            get { return __isprize; }
            set { __isprize = value; __isprizeSpecified = true; }
        }
        public bool isprizeSpecified
        {
            get { return __isprizeSpecified; }
            set { __isprizeSpecified = value; }
        }

        /// <summary>
        /// Writes present fields in order 1 to 4, starting with tag 10 for the string.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (rolenameSpecified)
            {
                _output.WriteTag(10);
                _output.WriteString(__rolename);
            }
            if (itemidSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__itemid);
            }
            if (itemcountSpecified)
            {
                _output.WriteTag(24);
                _output.WriteUInt32(__itemcount);
            }
            if (isprizeSpecified)
            {
                _output.WriteTag(32);
                // Tag 32 is field 4, varint; the bool is encoded as a varint 0 or 1.
                _output.WriteBool(__isprize);
            }
        }

	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        /// <summary>
        /// Each case routes through a setter, so the decoded field becomes present even if its
        /// value is false or 0.
        /// </summary>
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                case 1:
                {
                    rolename = _input.ReadString();
                    break;
                }

                case 2:
                {
                    itemid = _input.ReadUInt32();
                    break;
                }

                case 3:
                {
                    itemcount = _input.ReadUInt32();
                    break;
                }

                case 4:
                {
                    // A repeated occurrence of field 4 overwrites the earlier value.
                    isprize = _input.ReadBool();
                    break;
                }

                default:
                    _input.SkipField(_wireType);
                    break;
            }
        }

        int _size = 0;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// One tag byte per present field plus its value size; for example, isprize alone gives 1 +
        /// 1 = 2.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (rolenameSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__rolename);
            }
            if (itemidSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemid);
            }
            if (itemcountSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemcount);
            }
            if (isprizeSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeBoolSize(__isprize);
            }
            return _size;
        }
    }
  
    /// <summary>
    /// Uses field numbers 100 to 102, namely an unsigned 64-bit id, a string name and a
    /// GuildFishBuffType enum. These numbers are 16 or higher, so every tag takes two bytes.
    /// </summary>
    public sealed class GuildFishData : Onemore.Protobuf.IMessage
    {
        private ulong __Id;
        private bool __IdSpecified;
        public ulong Id
        {
            get { return __Id; }
            set { __Id = value; __IdSpecified = true; }
        }
        public bool IdSpecified
        {
            get { return __IdSpecified; }
            set { __IdSpecified = value; }
        }

        private string __Name;
        public string Name
        {
            get { return __Name ?? ""; }
            set { __Name = value; }
        }
        public bool NameSpecified
        {
            get { return __Name != null; }
        }

        /// <summary>
        /// The enum is stored with an explicit flag, so its default member still counts as present
        /// once assigned.
        /// </summary>
        private GuildFishBuffType __BuffType;
        private bool __BuffTypeSpecified;
        public GuildFishBuffType BuffType
        {
            get { return __BuffType; }
            set { __BuffType = value; __BuffTypeSpecified = true; }
        }
        public bool BuffTypeSpecified
        {
            get { return __BuffTypeSpecified; }
            set { __BuffTypeSpecified = value; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (IdSpecified)
            {
                // 800 is (100 << 3) | 0, field 100 as a varint. Because 800 is at least 128, the
                // tag encodes as two varint bytes.
                _output.WriteTag(800);
                _output.WriteUInt64(__Id);
            }
            if (NameSpecified)
            {
                // 810 is (101 << 3) | 2, field 101 length-delimited for the string.
                _output.WriteTag(810);
                _output.WriteString(__Name);
            }
            if (BuffTypeSpecified)
            {
                _output.WriteTag(816);
                // 816 is field 102 as a varint; the enum is written as its underlying int.
                _output.WriteEnum((int)__BuffType);
            }
        }

	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                // Field numbers here must match the 100 to 102 used by WriteTo, not 1 to 3.
                case 100:
                {
                    Id = _input.ReadUInt64();
                    break;
                }

                case 101:
                {
                    Name = _input.ReadString();
                    break;
                }

                case 102:
                {
                    // The cast does not check the number, so a value with no named enum member is
                    // stored unchanged.
                    BuffType = (GuildFishBuffType) _input.ReadEnum();
                    break;
                }

                default:
                    _input.SkipField(_wireType);
                    break;
            }
        }

        int _size = 0;
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            if (IdSpecified)
            {
                // 2 is the two-byte tag for field numbers 100 to 102; for example, Id = 5 gives 2
                // + 1 = 3.
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(__Id);
            }
            if (NameSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__Name);
            }
            if (BuffTypeSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__BuffType);
            }
            return _size;
        }
    }
  
    /// <summary>
    /// Also uses field numbers 100 to 102, holding an enum buff type and two signed ints; it shares
    /// GuildFishData's two-byte tag sizing.
    /// </summary>
    public sealed class GuildBuffData : Onemore.Protobuf.IMessage
    {
        private GuildFishBuffType __bufftype;
        private bool __bufftypeSpecified;
        public GuildFishBuffType bufftype
        {
            get { return __bufftype; }
            set { __bufftype = value; __bufftypeSpecified = true; }
        }
        public bool bufftypeSpecified
        {
            get { return __bufftypeSpecified; }
            set { __bufftypeSpecified = value; }
        }

        /// <summary>
        /// Inside this property's setter, value is the implicit setter parameter, not the property
        /// itself, so the assignment stores the incoming number.
        /// </summary>
        private int __value;
        private bool __valueSpecified;
        public int value
        {
            get { return __value; }
            set { __value = value; __valueSpecified = true; }
        }
        public bool valueSpecified
        {
            get { return __valueSpecified; }
            set { __valueSpecified = value; }
        }

        private int __remaintime;
        private bool __remaintimeSpecified;
        public int remaintime
        {
            get { return __remaintime; }
            set { __remaintime = value; __remaintimeSpecified = true; }
        }
        public bool remaintimeSpecified
        {
            get { return __remaintimeSpecified; }
            set { __remaintimeSpecified = value; }
        }

        /// <summary>
        /// Writes bufftype, value and remaintime in field order, each only when flagged.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
            if (bufftypeSpecified)
            {
                _output.WriteTag(800);
                _output.WriteEnum((int)__bufftype);
            }
            if (valueSpecified)
            {
                // 808 is (101 << 3) | 0, field 101 as a varint; 816 is field 102.
                _output.WriteTag(808);
                _output.WriteInt32(__value);
            }
            if (remaintimeSpecified)
            {
                _output.WriteTag(816);
                _output.WriteInt32(__remaintime);
            }
        }

	    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint _tag;
            while ((_tag = _input.ReadTag()) != 0)
            {
                 ReadOneField(_input, _tag);
            }
       }
        
       internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType _wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                // Field 100 is decoded as an enum and cast without a range check.
                case 100:
                {
                    bufftype = (GuildFishBuffType) _input.ReadEnum();
                    break;
                }

                case 101:
                {
                    // The property is assigned from the stream, which also sets its presence flag.
                    value = _input.ReadInt32();
                    break;
                }

                case 102:
                {
                    remaintime = _input.ReadInt32();
                    break;
                }

                default:
                    _input.SkipField(_wireType);
                    break;
            }
        }

        int _size = 0;
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Each present field costs a two-byte tag plus its varint size; for example, bufftype = 1
        /// and remaintime = 60 gives (2 + 1) + (2 + 1) = 6.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (bufftypeSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__bufftype);
            }
            if (valueSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__value);
            }
            if (remaintimeSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__remaintime);
            }
            return _size;
        }
    }
  
}
