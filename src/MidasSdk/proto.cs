/*
 * Defines message classes that encode and decode themselves in the protobuf wire format through
 * the Onemore.Protobuf stream types. Each scalar field pairs a value with a Specified flag that
 * its setter raises, and WriteTo writes only flagged fields; list fields count as present when
 * they are non-empty. CalculateSize fills a cached _size, plus a cached payload length for the
 * packed list, which GetSize returns; WriteTo computes it itself only while _size is still zero.
 * ReadFrom decodes a top-level message until a zero tag, and InternalReadFrom decodes a
 * length-prefixed nested one, as CharmShowHistoryRes does for each list entry. Both pass every tag
 * to ReadOneField, which routes by field number and skips unknown numbers.
 */
namespace TALNEVEX
{
    /// <summary>
    /// Carries fields 100 to 104: four single varint fields and one packed list of uint values.
    /// Field numbers above 15 need a two-byte tag, which is why CalculateSize adds 2 per field
    /// here.
    /// </summary>
    public sealed class CharmShowOutLook : global::Onemore.Protobuf.IMessage
    {

        /// <summary>
        /// Backing value and presence flag. The public setter updates both, so assigning even 0
        /// marks the field for writing.
        /// </summary>
        private ulong __petid;
        private bool __petidSpecified;
        public ulong petid
        {
            get { return __petid; }
            set { __petid = value; __petidSpecified = true; }
        }
        /// <summary>
        /// This is writable so a caller can drop the field from the output by setting it false. The
        /// stored value is kept and is written again if the flag is set back to true.
        /// </summary>
        public bool petidSpecified
        {
            get { return __petidSpecified; }
            set { __petidSpecified = value; }
        }
        private ulong __marriage;
        private bool __marriageSpecified;
        public ulong marriage
        {
            get { return __marriage; }
            set { __marriage = value; __marriageSpecified = true; }
        }
        public bool marriageSpecified
        {
            get { return __marriageSpecified; }
            set { __marriageSpecified = value; }
        }
        private bool __ride;
        private bool __rideSpecified;
        public bool ride
        {
            get { return __ride; }
            set { __ride = value; __rideSpecified = true; }
        }
        public bool rideSpecified
        {
            get { return __rideSpecified; }
            set { __rideSpecified = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so callers change it in place. ReadOneField
        /// appends decoded entries to this same list.
        /// </summary>
        private global::System.Collections.Generic.List<uint> __fashion = new global::System.Collections.Generic.List<uint>();
        public global::System.Collections.Generic.List<uint> fashion
        {
            get { return __fashion; }
        }

        /// <summary>
        /// Presence comes from Count, so an empty list is never written. There is no way to emit an
        /// explicitly empty entry.
        /// </summary>
        public bool fashionSpecified
        {
            get { return __fashion.Count > 0; }
        }
        /// <summary>
        /// Byte count of the packed fashion payload. Only CalculateSize sets it, and WriteTo writes
        /// it as the length prefix, so it has to match the list as it stands when WriteTo runs.
        /// </summary>
        private int __fashion__packed_size;
        private ulong __spriteid;
        private bool __spriteidSpecified;
        public ulong spriteid
        {
            get { return __spriteid; }
            set { __spriteid = value; __spriteidSpecified = true; }
        }
        public bool spriteidSpecified
        {
            get { return __spriteidSpecified; }
            set { __spriteidSpecified = value; }
        }


        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            // The cached size doubles as a marker that sizes have been computed. When it is zero,
            // CalculateSize runs here so __fashion__packed_size is set before the packed length is
            // written. A nonzero cache is used as it is.
            if (_size == 0)
                CalculateSize();
            if (petidSpecified)
            {
                // 800 is field 100 shifted left three bits with wire type 0 (varint). Likewise
                // 808, 816 and 832 are fields 101, 102 and 104.
                _output.WriteTag(800);
                _output.WriteUInt64(petid);

            }

            if (marriageSpecified)
            {
                _output.WriteTag(808);
                _output.WriteUInt64(marriage);

            }

            // Presence comes from the flag, not the value, so a flagged false is still written.
            if (rideSpecified)
            {
                _output.WriteTag(816);
                _output.WriteBool(ride);

            }

            if (fashionSpecified)
            {
                // 826 is field 103 with wire type 2, so the elements follow as one length-prefixed
                // block of varints instead of one tag per element. Example: fashion = [1, 300]
                // writes a length of 3, then one byte for 1 and two bytes for 300.
                _output.WriteTag(826);
                _output.WriteLength(__fashion__packed_size);

                for (int i = 0; i < __fashion.Count; ++i)
                {
                    _output.WriteUInt32(__fashion[i]);
                }

            }
            if (spriteidSpecified)
            {
                _output.WriteTag(832);
                _output.WriteUInt64(spriteid);

            }
        }

        /// <summary>
        /// Reads fields until ReadTag returns 0, the stop value for a top-level message. Scalars
        /// already set are overwritten and fashion entries are appended, so reading into a used
        /// instance merges the two.
        /// </summary>
        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            // For a nested message, the length prefix bounds the loop, so bytes after this
            // message's end are left for the caller. The position is checked only between fields.
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            // Compared with the tag's wire type for field 103 to tell the packed form from a
            // single unpacked element.
            const global::Onemore.Protobuf.WireFormat.WireType _wt0 = global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited;
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                // Assignments go through the property setters, so each decoded field also sets its
                // Specified flag.
                case 100:
                    petid = _input.ReadUInt64();
                    break;
                case 101:
                    marriage = _input.ReadUInt64();
                    break;
                case 102:
                    ride = _input.ReadBool();
                    break;
                case 103:
                    {
                        // Both encodings are accepted. A length-delimited block holds several
                        // packed varints, read until the block ends; any other wire type is taken
                        // as one unpacked element. Both paths append, so repeated occurrences
                        // accumulate.
                        if (wt == _wt0)
                        {
                            int len = _input.ReadLength();
                            long limit = _input.Position + len;
                            while (_input.Position < limit)
                            {
                                uint _value = _input.ReadUInt32();
                                fashion.Add(_value);

                            }
                        }
                        else
                        {
                            uint _value = _input.ReadUInt32();
                            fashion.Add(_value);

                        }
                    }
                    break;
                case 104:
                    spriteid = _input.ReadUInt64();
                    break;
                default:
                    // Unknown field numbers are consumed according to their wire type and dropped,
                    // so WriteTo never writes them back.
                    _input.SkipField(wt);
                    break;
            }
        }

        /// <summary>
        /// Cached encoded size, zero until CalculateSize runs. It also stays zero when no field is
        /// set, in which case WriteTo recomputes it on every call.
        /// </summary>
        private int _size = 0;

        /// <summary>
        /// Returns the cached value without recomputing, so it reflects the message as of the last
        /// CalculateSize. A parent uses this value as the length prefix.
        /// </summary>
        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            // Rebuilds the size from zero on each call. Each scalar costs two tag bytes plus its
            // varint length; for example, petid = 300 adds 2 + 2 = 4.
            _size = 0;
            if (petidSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(petid);

            }
            if (marriageSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(marriage);

            }
            if (rideSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeBoolSize(ride);

            }
            if (fashionSpecified)
            {
                {
                    int __size = 0;
                    // Resets and recomputes the packed payload size that WriteTo writes as the
                    // length prefix. Example: [1, 300] gives a payload of 1 + 2 = 3, so 2 tag
                    // bytes + 3 + 1 length byte = 6 is added to _size.
                    __fashion__packed_size = 0;
                    for (int i = 0; i < __fashion.Count; ++i)
                    {
                        uint element = __fashion[i];
                        __fashion__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                    }
                    __size = 2 + __fashion__packed_size +global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__fashion__packed_size);
                    _size += __size;
                }

            }
            if (spriteidSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(spriteid);

            }
            return _size;
        }
        #endregion

    }
    /// <summary>
    /// Holds a repeated nested message in field 100, and writes each element as its own tagged,
    /// length-prefixed entry.
    /// </summary>
    public sealed class CharmShowHistoryRes : global::Onemore.Protobuf.IMessage
    {

        /// <summary>
        /// Exposed without a setter. ReadOneField appends each decoded element here in wire order.
        /// </summary>
        private global::System.Collections.Generic.List<CharmShowHistory> __data = new global::System.Collections.Generic.List<CharmShowHistory>();
        public global::System.Collections.Generic.List<CharmShowHistory> data
        {
            get { return __data; }
        }

        public bool dataSpecified
        {
            get { return __data.Count > 0; }
        }

        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            // When the cache is zero, this recomputes the sizes of the list and of every element,
            // which refreshes the element sizes used as length prefixes below.
            if (_size == 0)
                CalculateSize();
            if (dataSpecified)
            {
                for (int i = 0; i < __data.Count; ++i)
                {
                    // 802 is field 100 with wire type 2. The length written is each element's
                    // cached GetSize, so the elements' sizes must be current, as CalculateSize on
                    // this message makes them.
                    _output.WriteTag(802);
                    _output.WriteLength(__data[i].GetSize());
                    __data[i].WriteTo(_output);
                }

            }
        }

        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                case 100:
                    {
                        // Each occurrence creates a new element and reads it through its
                        // InternalReadFrom, which consumes the element's length prefix and stops
                        // at its end.
                        CharmShowHistory _value = new CharmShowHistory();
                        _value.InternalReadFrom(_input);
                        data.Add(_value);

                    }
                    break;
                default:
                    _input.SkipField(wt);
                    break;
            }
        }

        private int _size = 0;

        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            _size = 0;
            if (dataSpecified)
            {
                {
                    int __size = 0;
                    foreach (CharmShowHistory element in __data)
                    {
                        {
                            // Element sizes are recomputed here so the nested caches are current.
                            // Each entry costs 2 tag bytes, its body and the varint length of the
                            // body; a 130-byte body adds 2 + 130 + 2 = 134.
                            int bodySize = element.CalculateSize();
                            __size += 2 + bodySize + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());

                        }
                    }
                    _size += __size;
                }

            }
            return _size;
        }
        #endregion

    }
    /// <summary>
    /// Holds four optional varint fields, 100 to 103; field 102 is an ErrorCode enum.
    /// </summary>
    public sealed class CharmShowPkRes : global::Onemore.Protobuf.IMessage
    {

        private ulong __roleidl;
        private bool __roleidlSpecified;
        public ulong roleidl
        {
            get { return __roleidl; }
            set { __roleidl = value; __roleidlSpecified = true; }
        }
        public bool roleidlSpecified
        {
            get { return __roleidlSpecified; }
            set { __roleidlSpecified = value; }
        }
        private ulong __roleidr;
        private bool __roleidrSpecified;
        public ulong roleidr
        {
            get { return __roleidr; }
            set { __roleidr = value; __roleidrSpecified = true; }
        }
        public bool roleidrSpecified
        {
            get { return __roleidrSpecified; }
            set { __roleidrSpecified = value; }
        }
        private ErrorCode __error;
        private bool __errorSpecified;
        public ErrorCode error
        {
            get { return __error; }
            set { __error = value; __errorSpecified = true; }
        }
        public bool errorSpecified
        {
            get { return __errorSpecified; }
            set { __errorSpecified = value; }
        }
        private uint __likenum;
        private bool __likenumSpecified;
        public uint likenum
        {
            get { return __likenum; }
            set { __likenum = value; __likenumSpecified = true; }
        }
        public bool likenumSpecified
        {
            get { return __likenumSpecified; }
            set { __likenumSpecified = value; }
        }


        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (roleidlSpecified)
            {
                _output.WriteTag(800);
                _output.WriteUInt64(roleidl);

            }

            if (roleidrSpecified)
            {
                _output.WriteTag(808);
                _output.WriteUInt64(roleidr);

            }

            if (errorSpecified)
            {
                _output.WriteTag(816);
                // WriteEnum takes the enum's int value, and ComputeEnumSize in CalculateSize sizes
                // that same int.
                _output.WriteEnum((int)error);

            }

            if (likenumSpecified)
            {
                // 824 is field 103 as a varint.
                _output.WriteTag(824);
                _output.WriteUInt32(likenum);

            }
        }

        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                case 100:
                    roleidl = _input.ReadUInt64();
                    break;
                case 101:
                    roleidr = _input.ReadUInt64();
                    break;
                case 102:
                    // The decoded int is cast straight to ErrorCode. C# allows enum values that
                    // have no named member, so an unknown code is kept as a number.
                    error = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
                    break;
                case 103:
                    likenum = _input.ReadUInt32();
                    break;
                default:
                    _input.SkipField(wt);
                    break;
            }
        }

        private int _size = 0;

        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            _size = 0;
            if (roleidlSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(roleidl);

            }
            if (roleidrSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(roleidr);

            }
            if (errorSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)error);

            }
            if (likenumSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(likenum);

            }
            return _size;
        }
        #endregion

    }
    /// <summary>
    /// Holds three optional numeric fields and a string in field 103. The string's presence is its
    /// nullness rather than a separate flag.
    /// </summary>
    public sealed class CharmShowLikeArg : global::Onemore.Protobuf.IMessage
    {

        private ulong __roleid;
        private bool __roleidSpecified;
        public ulong roleid
        {
            get { return __roleid; }
            set { __roleid = value; __roleidSpecified = true; }
        }
        public bool roleidSpecified
        {
            get { return __roleidSpecified; }
            set { __roleidSpecified = value; }
        }
        private uint __delayid;
        private bool __delayidSpecified;
        public uint delayid
        {
            get { return __delayid; }
            set { __delayid = value; __delayidSpecified = true; }
        }
        public bool delayidSpecified
        {
            get { return __delayidSpecified; }
            set { __delayidSpecified = value; }
        }
        private ulong __srcroleid;
        private bool __srcroleidSpecified;
        public ulong srcroleid
        {
            get { return __srcroleid; }
            set { __srcroleid = value; __srcroleidSpecified = true; }
        }
        public bool srcroleidSpecified
        {
            get { return __srcroleidSpecified; }
            set { __srcroleidSpecified = value; }
        }
        /// <summary>
        /// Null means absent. The getter turns null into an empty string, so reading name cannot
        /// tell absent from empty; nameSpecified can.
        /// </summary>
        private string __name;
        public string name
        {
            get { return __name ?? ""; }
            set { __name = value; }
        }
        /// <summary>
        /// Assigning an empty string marks the field present, and it is written as an empty string;
        /// only assigning null removes it.
        /// </summary>
        public bool nameSpecified
        {
            get { return __name != null; }
        }


        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (roleidSpecified)
            {
                _output.WriteTag(800);
                _output.WriteUInt64(roleid);

            }

            if (delayidSpecified)
            {
                _output.WriteTag(808);
                _output.WriteUInt32(delayid);

            }

            if (srcroleidSpecified)
            {
                _output.WriteTag(816);
                _output.WriteUInt64(srcroleid);

            }

            if (nameSpecified)
            {
                // 826 is field 103 with wire type 2, the length-delimited encoding used for
                // strings.
                _output.WriteTag(826);
                _output.WriteString(name);

            }
        }

        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                case 100:
                    roleid = _input.ReadUInt64();
                    break;
                case 101:
                    delayid = _input.ReadUInt32();
                    break;
                case 102:
                    srcroleid = _input.ReadUInt64();
                    break;
                case 103:
                    // After a decode the field is present even when the string read is empty.
                    name = _input.ReadString();
                    break;
                default:
                    _input.SkipField(wt);
                    break;
            }
        }

        private int _size = 0;

        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            _size = 0;
            if (roleidSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(roleid);

            }
            if (delayidSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(delayid);

            }
            if (srcroleidSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(srcroleid);

            }
            if (nameSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(name);

            }
            return _size;
        }
        #endregion

    }
    /// <summary>
    /// Holds one optional bool in field 100. With the flag unset, the message sizes to 0 and writes
    /// nothing.
    /// </summary>
    public sealed class RegionGetRes : global::Onemore.Protobuf.IMessage
    {

        private bool __isfreechange;
        private bool __isfreechangeSpecified;
        public bool isfreechange
        {
            get { return __isfreechange; }
            set { __isfreechange = value; __isfreechangeSpecified = true; }
        }
        public bool isfreechangeSpecified
        {
            get { return __isfreechangeSpecified; }
            set { __isfreechangeSpecified = value; }
        }


        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (isfreechangeSpecified)
            {
                _output.WriteTag(800);
                _output.WriteBool(isfreechange);

            }
        }

        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                case 100:
                    isfreechange = _input.ReadBool();
                    break;
                default:
                    _input.SkipField(wt);
                    break;
            }
        }

        private int _size = 0;

        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            _size = 0;
            if (isfreechangeSpecified)
            {
                // A bool varint takes one byte, so a set field contributes 3 bytes in all.
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeBoolSize(isfreechange);

            }
            return _size;
        }
        #endregion

    }
    /// <summary>
    /// Holds four optional fields, 100 to 103 (three uint and one bool), each written as a two-byte
    /// tag followed by a varint.
    /// </summary>
    public sealed class CharmShowData : global::Onemore.Protobuf.IMessage
    {

        private uint __rank;
        private bool __rankSpecified;
        public uint rank
        {
            get { return __rank; }
            set { __rank = value; __rankSpecified = true; }
        }
        public bool rankSpecified
        {
            get { return __rankSpecified; }
            set { __rankSpecified = value; }
        }
        private uint __likenum;
        private bool __likenumSpecified;
        public uint likenum
        {
            get { return __likenum; }
            set { __likenum = value; __likenumSpecified = true; }
        }
        public bool likenumSpecified
        {
            get { return __likenumSpecified; }
            set { __likenumSpecified = value; }
        }
        private bool __isjoin;
        private bool __isjoinSpecified;
        public bool isjoin
        {
            get { return __isjoin; }
            set { __isjoin = value; __isjoinSpecified = true; }
        }
        public bool isjoinSpecified
        {
            get { return __isjoinSpecified; }
            set { __isjoinSpecified = value; }
        }
        private uint __star;
        private bool __starSpecified;
        public uint star
        {
            get { return __star; }
            set { __star = value; __starSpecified = true; }
        }
        public bool starSpecified
        {
            get { return __starSpecified; }
            set { __starSpecified = value; }
        }


        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (rankSpecified)
            {
                _output.WriteTag(800);
                _output.WriteUInt32(rank);

            }

            if (likenumSpecified)
            {
                _output.WriteTag(808);
                _output.WriteUInt32(likenum);

            }

            if (isjoinSpecified)
            {
                _output.WriteTag(816);
                _output.WriteBool(isjoin);

            }

            if (starSpecified)
            {
                _output.WriteTag(824);
                _output.WriteUInt32(star);

            }
        }

        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                case 100:
                    rank = _input.ReadUInt32();
                    break;
                case 101:
                    likenum = _input.ReadUInt32();
                    break;
                case 102:
                    isjoin = _input.ReadBool();
                    break;
                case 103:
                    star = _input.ReadUInt32();
                    break;
                default:
                    _input.SkipField(wt);
                    break;
            }
        }

        private int _size = 0;

        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            _size = 0;
            // Example: with only rank = 5 and star = 200 set, the size is (2 + 1) + (2 + 2) = 7.
            if (rankSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(rank);

            }
            if (likenumSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(likenum);

            }
            if (isjoinSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeBoolSize(isjoin);

            }
            if (starSpecified)
            {
                _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(star);

            }
            return _size;
        }
        #endregion

    }
    /// <summary>
    /// Uses field numbers 1 and 2, small enough for one-byte tags, so its sizes add 1 per field
    /// instead of 2.
    /// </summary>
    public sealed class BopuRequestArg : global::Onemore.Protobuf.IMessage
    {

        private uint __request;
        private bool __requestSpecified;
        public uint request
        {
            get { return __request; }
            set { __request = value; __requestSpecified = true; }
        }
        public bool requestSpecified
        {
            get { return __requestSpecified; }
            set { __requestSpecified = value; }
        }
        private uint __param;
        private bool __paramSpecified;
        public uint param
        {
            get { return __param; }
            set { __param = value; __paramSpecified = true; }
        }
        public bool paramSpecified
        {
            get { return __paramSpecified; }
            set { __paramSpecified = value; }
        }


        #region Message serialize methods
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (requestSpecified)
            {
                // 8 is field 1 and 16 is field 2, both with wire type 0.
                _output.WriteTag(8);
                _output.WriteUInt32(request);

            }

            if (paramSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(param);

            }
        }

        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }

        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int len = _input.ReadLength();
            long limit = _input.Position + len;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }

        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wt = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);

            switch (field)
            {
                // These cases match the small field numbers encoded by tags 8 and 16 in WriteTo.
                case 1:
                    request = _input.ReadUInt32();
                    break;
                case 2:
                    param = _input.ReadUInt32();
                    break;
                default:
                    _input.SkipField(wt);
                    break;
            }
        }

        private int _size = 0;

        public int GetSize()
        {
            return _size;  
        }
        public int CalculateSize()
        {
            _size = 0;
            if (requestSpecified)
            {
                // Example: request = 300 adds 1 tag byte + 2 varint bytes = 3.
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(request);

            }
            if (paramSpecified)
            {
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(param);

            }
            return _size;
        }
        #endregion

    }

}
