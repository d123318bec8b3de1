/*
 * Defines message types that encode and decode themselves in the protobuf wire format through the
 * Onemore.Protobuf input and output streams. Each scalar value has a backing field and a Specified
 * flag that its property setter raises. Only flagged scalars, non-empty lists and non-null nested
 * messages are written or counted. Writing starts in WriteTo, which first runs CalculateSize while
 * the cached _size is zero; CalculateSize also stores each packed list's byte length, which
 * WriteTo then emits as that list's length prefix. Reading goes through ReadFrom for a top-level
 * message or InternalReadFrom for a length-prefixed nested one, and both hand each tag to
 * ReadOneField, which skips field numbers it does not know.
 */
using Onemore.Protobuf;
namespace TALNEVEX
{
    /// <summary>
    /// Carries a uint in field 1 and a ulong in field 2, each encoded as a varint behind a one-byte
    /// tag.
    /// </summary>
    public sealed class DragonSoulSkillPtc : global::Onemore.Protobuf.IMessage
    {
        private uint __skillhash;
        /// <summary>
        /// Presence is tracked apart from the value, because a stored zero alone cannot tell an
        /// absent field from one that was set to zero.
        /// </summary>
        private bool __skillhashSpecified;
        private ulong __roleid;
        private bool __roleidSpecified;
        /// <summary>
        /// Cached encoded length from the last CalculateSize call. It is zero until that call runs,
        /// and WriteTo treats zero as the cue to compute it.
        /// </summary>
        private int _size;
        public uint skillhash
        {
            get
            {
                return __skillhash;
            }
            // Assigning any value, zero included, marks the field present so that it is written.
            // ReadOneField also goes through this setter, so decoded fields come back flagged.
            set
            {
                __skillhash = value;
                __skillhashSpecified = true;
            }
        }

        public bool skillhashSpecified
        {
            get
            {
                return __skillhashSpecified;
            }
            // Clearing the flag drops the field from output without resetting the stored value.
            // Setting it true with no value ever assigned writes the default 0.
            set { __skillhashSpecified = value; }
        }

        public ulong roleid
        {
            get
            {
                return __roleid;
            }
            set
            {
                __roleid = value;
                __roleidSpecified = true;
            }
        }

        public bool roleidSpecified
        {
            get
            {
                return __roleidSpecified;
            }
            set { __roleidSpecified = value; }
        }

        /// <summary>
        /// Fields are emitted in field-number order. Scalar fields do not depend on the size pass,
        /// but running it keeps GetSize valid after a write.
        /// </summary>
        public void WriteTo(OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (skillhashSpecified)
            {
                // Tag 8 is field 1 shifted left by three, with wire type 0 (varint): 1 << 3 | 0 =
                // 8. Tag 16 below is field 2, also a varint.
                _output.WriteTag(8);
                _output.WriteUInt32(__skillhash);
            }
            if (roleidSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt64(__roleid);
            }
        }
        /// <summary>
        /// Reads a whole top-level message, stopping when ReadTag yields 0; no real field can
        /// produce that tag, because field numbers start at 1. Fields are applied onto this
        /// instance, so reading into a used object overwrites only the fields present in the input.
        /// </summary>
        public void ReadFrom(InputStream _input)
        {
            uint tag;
            // Each ReadOneField call consumes exactly one complete field, so the next ReadTag
            // lands on the following tag.
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        /// <summary>
        /// Reads a nested message whose byte length comes before it. For example, length 5 read at
        /// position 10 gives limit 15. Fields are read while the position stays below 15, which
        /// leaves the stream at the start of whatever follows in the parent.
        /// </summary>
        internal void InternalReadFrom(InputStream _input)
        {
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(InputStream _input, uint _tag)
        {
            // The tag's low three bits give the wire type and the remaining bits give the field
            // number. For example, tag 16 splits into field 2 with wire type 0.
            WireFormat.WireType wire = WireFormat.GetTagWireType(_tag);
            int field = WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        skillhash = _input.ReadUInt32();
                        break;
                    }
                case 2:
                    {
                        roleid = _input.ReadUInt64();
                        break;
                    }
                // Unknown field numbers are consumed according to their wire type and then
                // discarded, so input that carries extra fields still parses.
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns the cached size without recomputing it, so it reads 0 until CalculateSize or
        /// WriteTo has run.
        /// </summary>
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Sums, for each present field, one tag byte plus the varint length of its value. For
        /// example, skillhash 300 and roleid 5 give (1 + 2) + (1 + 1) = 5. One tag byte is enough
        /// because every field number here is below 16.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (skillhashSpecified)
                _size += 1 + OutputStream.ComputeUInt32Size(__skillhash);
            if (roleidSpecified)
                _size += 1 + OutputStream.ComputeUInt64Size(__roleid);
            return _size;
        }
    }

    /// <summary>
    /// Response that carries an ErrorCode enum in field 1 and two int32 values in fields 2 and 3,
    /// all encoded as varints.
    /// </summary>
    public sealed class RefreshRiskChestRes : global::Onemore.Protobuf.IMessage
    {
        private global::TALNEVEX.ErrorCode __Error;
        private bool __ErrorSpecified;
        private int __ChestID;
        private bool __ChestIDSpecified;
        private int __Times;
        private bool __TimesSpecified;
        private int _size;
        public global::TALNEVEX.ErrorCode Error
        {
            get
            {
                return __Error;
            }
            set
            {
                __Error = value;
                __ErrorSpecified = true;
            }
        }

        public bool ErrorSpecified
        {
            get
            {
                return __ErrorSpecified;
            }
            set { __ErrorSpecified = value; }
        }

        public int ChestID
        {
            get
            {
                return __ChestID;
            }
            set
            {
                __ChestID = value;
                __ChestIDSpecified = true;
            }
        }

        public bool ChestIDSpecified
        {
            get
            {
                return __ChestIDSpecified;
            }
            set { __ChestIDSpecified = value; }
        }

        public int Times
        {
            get
            {
                return __Times;
            }
            set
            {
                __Times = value;
                __TimesSpecified = true;
            }
        }

        public bool TimesSpecified
        {
            get
            {
                return __TimesSpecified;
            }
            set { __TimesSpecified = value; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (ErrorSpecified)
            {
                _output.WriteTag(8);
                // The enum is written as its underlying int, so ErrorCode members travel as their
                // numeric values.
                _output.WriteEnum((int)__Error);
            }
            if (ChestIDSpecified)
            {
                _output.WriteTag(16);
                _output.WriteInt32(__ChestID);
            }
            if (TimesSpecified)
            {
                // Tag 24 is field 3 with wire type 0: 3 << 3 = 24.
                _output.WriteTag(24);
                _output.WriteInt32(__Times);
            }
        }
        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        /// <summary>
        /// Used when this message is embedded in another one. The loop matches ReadFrom but is
        /// bounded by the length prefix rather than a zero tag, because more of the parent's bytes
        /// follow the nested ones.
        /// </summary>
        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        // The decoded int is cast to ErrorCode with no range check, so a number
                        // with no named member still ends up in Error as that raw value.
                        Error = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
                        break;
                    }
                case 2:
                    {
                        ChestID = _input.ReadInt32();
                        break;
                    }
                case 3:
                    {
                        Times = _input.ReadInt32();
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: Error 0, ChestID 7 and Times 3, all flagged, give three fields of one tag byte
        /// plus one value byte each, so 6 in total. An unflagged field adds nothing, even if its
        /// backing value is nonzero.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (ErrorSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__Error);
            if (ChestIDSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__ChestID);
            if (TimesSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__Times);
            return _size;
        }
    }

    /// <summary>
    /// Request with two scalars in fields 1 and 2 and three repeated uint lists in fields 3 to 5.
    /// The lists are written packed: one tag, a byte-length prefix, then the varints back to back.
    /// </summary>
    public sealed class EquipReforgeArg : global::Onemore.Protobuf.IMessage
    {
        private uint __opType;
        private bool __opTypeSpecified;
        private ulong __equipUid;
        private bool __equipUidSpecified;
        /// <summary>
        /// The lists are created together with the object and exposed only by reference. They are
        /// never null, and callers fill them in place.
        /// </summary>
        private global::System.Collections.Generic.List<uint> __uint32 = new global::System.Collections.Generic.List<uint>();
        private global::System.Collections.Generic.List<uint> __lockDragonIndex = new global::System.Collections.Generic.List<uint>();
        private global::System.Collections.Generic.List<uint> __luckIndex = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Payload byte counts of each packed list. CalculateSize fills them and WriteTo reads them
        /// as length prefixes, so they hold whatever the last size pass stored.
        /// </summary>
        private int __uint32__packed_size;
        private int __lockDragonIndex__packed_size;
        private int __luckIndex__packed_size;
        private int _size;
        public uint opType
        {
            get
            {
                return __opType;
            }
            set
            {
                __opType = value;
                __opTypeSpecified = true;
            }
        }

        public bool opTypeSpecified
        {
            get
            {
                return __opTypeSpecified;
            }
            set { __opTypeSpecified = value; }
        }

        public ulong equipUid
        {
            get
            {
                return __equipUid;
            }
            set
            {
                __equipUid = value;
                __equipUidSpecified = true;
            }
        }

        public bool equipUidSpecified
        {
            get
            {
                return __equipUidSpecified;
            }
            set { __equipUidSpecified = value; }
        }

        /// <summary>
        /// With no setter, the list can only be changed in place through this reference.
        /// </summary>
        public global::System.Collections.Generic.List<uint> uint32
        {
            get
            {
                return __uint32;
            }
        }

        /// <summary>
        /// A list counts as present only when it has elements, so an empty list writes neither a
        /// tag nor a zero-length prefix.
        /// </summary>
        public bool uint32Specified
        {
            get { return __uint32.Count > 0; }
        }

        public global::System.Collections.Generic.List<uint> lockDragonIndex
        {
            get
            {
                return __lockDragonIndex;
            }
        }

        public bool lockDragonIndexSpecified
        {
            get { return __lockDragonIndex.Count > 0; }
        }

        public global::System.Collections.Generic.List<uint> luckIndex
        {
            get
            {
                return __luckIndex;
            }
        }

        public bool luckIndexSpecified
        {
            get { return __luckIndex.Count > 0; }
        }

        /// <summary>
        /// WriteTo recomputes sizes only when _size is zero. The prefixes therefore match the
        /// written elements only if no list has changed since the last CalculateSize call.
        /// </summary>
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (opTypeSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__opType);
            }
            if (equipUidSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt64(__equipUid);
            }
            if (uint32Specified)
            {
                // Tag 26 is field 3 with wire type 2 (length-delimited): 3 << 3 | 2 = 26. Tags 34
                // and 42 below are fields 4 and 5, built the same way.
                _output.WriteTag(26);
                // The prefix is the total number of payload bytes, not the element count. For
                // example, elements 1 and 300 give 1 + 2 = 3.
                _output.WriteLength(__uint32__packed_size);
                for (int _i = 0; _i < __uint32.Count; _i++)
                {
                    _output.WriteUInt32(__uint32[_i]);
                }
            }
            if (lockDragonIndexSpecified)
            {
                _output.WriteTag(34);
                _output.WriteLength(__lockDragonIndex__packed_size);
                for (int _i = 0; _i < __lockDragonIndex.Count; _i++)
                {
                    _output.WriteUInt32(__lockDragonIndex[_i]);
                }
            }
            if (luckIndexSpecified)
            {
                _output.WriteTag(42);
                _output.WriteLength(__luckIndex__packed_size);
                for (int _i = 0; _i < __luckIndex.Count; _i++)
                {
                    _output.WriteUInt32(__luckIndex[_i]);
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
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        opType = _input.ReadUInt32();
                        break;
                    }
                case 2:
                    {
                        equipUid = _input.ReadUInt64();
                        break;
                    }
                case 3:
                    {
                        // Accepts both encodings of a repeated field: a packed block read until
                        // its byte limit, or a single unpacked varint per tag. Elements are
                        // appended, so repeated occurrences and reads into a non-empty list
                        // accumulate.
                        if (wire == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            // The limit is an absolute stream position, so the loop ends exactly
                            // at the block's end. For example, a 3-byte block starting at position
                            // 20 stops at 23.
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                                uint32.Add(_input.ReadUInt32());
                        }
                        else
                            uint32.Add(_input.ReadUInt32());
                        break;
                    }
                case 4:
                    {
                        if (wire == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                                lockDragonIndex.Add(_input.ReadUInt32());
                        }
                        else
                            lockDragonIndex.Add(_input.ReadUInt32());
                        break;
                    }
                case 5:
                    {
                        if (wire == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                                luckIndex.Add(_input.ReadUInt32());
                        }
                        else
                            luckIndex.Add(_input.ReadUInt32());
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// For a packed list {1, 300}: the payload is 1 + 2 = 3 bytes, the length prefix 3 takes 1
        /// byte, and the tag adds 1, so the field adds 5. The packed size is stored in its field
        /// before use because WriteTo needs it for the prefix.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (opTypeSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__opType);
            if (equipUidSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(__equipUid);
            if (uint32Specified)
            {
                int __itemSize = 0;
                __uint32__packed_size = 0;
                for (int _i = 0; _i < __uint32.Count; _i++)
                {
                    uint element = __uint32[_i];
                    __uint32__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                // ComputeLengthSize gives the varint length of the prefix itself, which grows to 2
                // bytes once the payload reaches 128 bytes.
                __itemSize = 1 + __uint32__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__uint32__packed_size);
                _size += __itemSize;
            }
            if (lockDragonIndexSpecified)
            {
                int __itemSize = 0;
                __lockDragonIndex__packed_size = 0;
                for (int _i = 0; _i < __lockDragonIndex.Count; _i++)
                {
                    uint element = __lockDragonIndex[_i];
                    __lockDragonIndex__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                __itemSize = 1 + __lockDragonIndex__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__lockDragonIndex__packed_size);
                _size += __itemSize;
            }
            if (luckIndexSpecified)
            {
                int __itemSize = 0;
                __luckIndex__packed_size = 0;
                for (int _i = 0; _i < __luckIndex.Count; _i++)
                {
                    uint element = __luckIndex[_i];
                    __luckIndex__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                __itemSize = 1 + __luckIndex__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__luckIndex__packed_size);
                _size += __itemSize;
            }
            return _size;
        }
    }

    /// <summary>
    /// Response with an ErrorCode in field 1 and an embedded ItemAuthentic message in field 2. The
    /// nested message is written length-prefixed under tag 18 (2 &lt;&lt; 3 | 2).
    /// </summary>
    public sealed class EquipReforgeRes : global::Onemore.Protobuf.IMessage
    {
        private global::TALNEVEX.ErrorCode __errorCode;
        private bool __errorCodeSpecified;
        /// <summary>
        /// Presence of the nested message is tracked by null rather than by a flag. Its setter
        /// raises nothing, and assigning null removes field 2 from the output.
        /// </summary>
        private global::TALNEVEX.ItemAuthentic __authenticAttr;
        private int _size;
        public global::TALNEVEX.ErrorCode errorCode
        {
            get
            {
                return __errorCode;
            }
            set
            {
                __errorCode = value;
                __errorCodeSpecified = true;
            }
        }

        public bool errorCodeSpecified
        {
            get
            {
                return __errorCodeSpecified;
            }
            set { __errorCodeSpecified = value; }
        }

        public global::TALNEVEX.ItemAuthentic authenticAttr
        {
            get
            {
                return __authenticAttr;
            }
            set
            {
                __authenticAttr = value;
            }
        }

        public bool authenticAttrSpecified
        {
            get { return __authenticAttr != null; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (errorCodeSpecified)
            {
                _output.WriteTag(8);
                _output.WriteEnum((int)__errorCode);
            }
            if (authenticAttrSpecified)
            {
                _output.WriteTag(18);
                // The prefix uses the nested message's cached GetSize, which this object's
                // CalculateSize refreshed. The nested WriteTo then writes that many bytes,
                // provided nothing in it changed in between.
                _output.WriteLength(__authenticAttr.GetSize());
                __authenticAttr.WriteTo(_output);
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
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        errorCode = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
                        break;
                    }
                case 2:
                    {
                        // An existing instance is reused, so reading merges the nested fields into
                        // it. A fresh instance is created only when none is set.
                        if (authenticAttr == null)
                            authenticAttr = new global::TALNEVEX.ItemAuthentic();
                        // InternalReadFrom consumes the length prefix and stops at its end, so the
                        // outer loop resumes at this message's next field.
                        authenticAttr.InternalReadFrom(_input);
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            if (errorCodeSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorCode);
            // C# evaluates operands left to right, so the nested CalculateSize runs before GetSize
            // is read for the prefix length. Example: a nested size of 10 gives 1 + 10 + 1 = 12.
            if (authenticAttrSpecified)
                _size += 1 + __authenticAttr.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__authenticAttr.GetSize());
            return _size;
        }
    }

    /// <summary>
    /// Response with an ErrorCode in field 1 and a uint in field 2, both encoded as varints.
    /// </summary>
    public sealed class EquipStuntRes : global::Onemore.Protobuf.IMessage
    {
        private global::TALNEVEX.ErrorCode __errorCode;
        private bool __errorCodeSpecified;
        private uint __stuntType;
        private bool __stuntTypeSpecified;
        private int _size;
        public global::TALNEVEX.ErrorCode errorCode
        {
            get
            {
                return __errorCode;
            }
            set
            {
                __errorCode = value;
                __errorCodeSpecified = true;
            }
        }

        public bool errorCodeSpecified
        {
            get
            {
                return __errorCodeSpecified;
            }
            set { __errorCodeSpecified = value; }
        }

        public uint stuntType
        {
            get
            {
                return __stuntType;
            }
            set
            {
                __stuntType = value;
                __stuntTypeSpecified = true;
            }
        }

        public bool stuntTypeSpecified
        {
            get
            {
                return __stuntTypeSpecified;
            }
            set { __stuntTypeSpecified = value; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (errorCodeSpecified)
            {
                _output.WriteTag(8);
                _output.WriteEnum((int)__errorCode);
            }
            if (stuntTypeSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__stuntType);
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
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        /// <summary>
        /// When a scalar field appears more than once in the input, each occurrence overwrites the
        /// earlier one, so the last occurrence wins.
        /// </summary>
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        errorCode = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
                        break;
                    }
                case 2:
                    {
                        stuntType = _input.ReadUInt32();
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: errorCode 0 and stuntType 2, both flagged, give 2 + 2 = 4. A flagged zero still
        /// costs two bytes, because presence decides inclusion, not the value.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (errorCodeSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorCode);
            if (stuntTypeSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__stuntType);
            return _size;
        }
    }

    /// <summary>
    /// Request with three scalar varint fields numbered 1 to 3: a uint, a ulong and a uint.
    /// </summary>
    public sealed class EquipStuntArg : global::Onemore.Protobuf.IMessage
    {
        private uint __opType;
        private bool __opTypeSpecified;
        private ulong __equipUid;
        private bool __equipUidSpecified;
        private uint __keyID;
        private bool __keyIDSpecified;
        private int _size;
        public uint opType
        {
            get
            {
                return __opType;
            }
            set
            {
                __opType = value;
                __opTypeSpecified = true;
            }
        }

        public bool opTypeSpecified
        {
            get
            {
                return __opTypeSpecified;
            }
            set { __opTypeSpecified = value; }
        }

        public ulong equipUid
        {
            get
            {
                return __equipUid;
            }
            set
            {
                __equipUid = value;
                __equipUidSpecified = true;
            }
        }

        public bool equipUidSpecified
        {
            get
            {
                return __equipUidSpecified;
            }
            set { __equipUidSpecified = value; }
        }

        public uint keyID
        {
            get
            {
                return __keyID;
            }
            set
            {
                __keyID = value;
                __keyIDSpecified = true;
            }
        }

        public bool keyIDSpecified
        {
            get
            {
                return __keyIDSpecified;
            }
            set { __keyIDSpecified = value; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (opTypeSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__opType);
            }
            if (equipUidSpecified)
            {
                _output.WriteTag(16);
                // The ulong is written as a plain varint, so large values take up to 10 bytes.
                // ComputeUInt64Size in CalculateSize counts the same length.
                _output.WriteUInt64(__equipUid);
            }
            if (keyIDSpecified)
            {
                _output.WriteTag(24);
                _output.WriteUInt32(__keyID);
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
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        opType = _input.ReadUInt32();
                        break;
                    }
                case 2:
                    {
                        equipUid = _input.ReadUInt64();
                        break;
                    }
                case 3:
                    {
                        keyID = _input.ReadUInt32();
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: opType 1, equipUid 1000 and keyID 0, all flagged, give (1 + 1) + (1 + 2) + (1 +
        /// 1) = 7, since 1000 needs two 7-bit groups.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (opTypeSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__opType);
            if (equipUidSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(__equipUid);
            if (keyIDSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__keyID);
            return _size;
        }
    }

    /// <summary>
    /// Message with no fields. It writes no bytes, and reading consumes and discards whatever
    /// fields arrive.
    /// </summary>
    public sealed class GetDailyDungeonArg : global::Onemore.Protobuf.IMessage
    {
        private int _size;
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            // CalculateSize returns 0 here, so _size stays zero and this check runs the size pass
            // on every call; the pass counts nothing.
            if (_size == 0)
                CalculateSize();
        }
        public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
                ReadOneField(_input, tag);
        }
        internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
        {
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                // Every tag falls through to the skip, so any content is accepted and then
                // ignored.
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        public int CalculateSize()
        {
            _size = 0;
            return _size;
        }
    }

    /// <summary>
    /// Response that mixes two packed repeated uint lists (fields 1 and 5) with two uint counters
    /// and a bool (fields 2 to 4).
    /// </summary>
    public sealed class GetDailyDungeonRes : global::Onemore.Protobuf.IMessage
    {
        private global::System.Collections.Generic.List<uint> __openid = new global::System.Collections.Generic.List<uint>();
        private uint __dailyleft;
        private bool __dailyleftSpecified;
        private uint __weekleft;
        private bool __weekleftSpecified;
        private bool __isdoubletime;
        private bool __isdoubletimeSpecified;
        private global::System.Collections.Generic.List<uint> __sceneid = new global::System.Collections.Generic.List<uint>();
        private int __openid__packed_size;
        private int __sceneid__packed_size;
        private int _size;
        public global::System.Collections.Generic.List<uint> openid
        {
            get
            {
                return __openid;
            }
        }

        /// <summary>
        /// True only when the list has elements, so an empty list leaves field 1 out of the output
        /// entirely.
        /// </summary>
        public bool openidSpecified
        {
            get { return __openid.Count > 0; }
        }

        public uint dailyleft
        {
            get
            {
                return __dailyleft;
            }
            set
            {
                __dailyleft = value;
                __dailyleftSpecified = true;
            }
        }

        public bool dailyleftSpecified
        {
            get
            {
                return __dailyleftSpecified;
            }
            set { __dailyleftSpecified = value; }
        }

        public uint weekleft
        {
            get
            {
                return __weekleft;
            }
            set
            {
                __weekleft = value;
                __weekleftSpecified = true;
            }
        }

        public bool weekleftSpecified
        {
            get
            {
                return __weekleftSpecified;
            }
            set { __weekleftSpecified = value; }
        }

        public bool isdoubletime
        {
            get
            {
                return __isdoubletime;
            }
            set
            {
                __isdoubletime = value;
                __isdoubletimeSpecified = true;
            }
        }

        public bool isdoubletimeSpecified
        {
            get
            {
                return __isdoubletimeSpecified;
            }
            set { __isdoubletimeSpecified = value; }
        }

        public global::System.Collections.Generic.List<uint> sceneid
        {
            get
            {
                return __sceneid;
            }
        }

        public bool sceneidSpecified
        {
            get { return __sceneid.Count > 0; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (openidSpecified)
            {
                // Tag 10 is field 1 with wire type 2 (length-delimited): 1 << 3 | 2 = 10.
                _output.WriteTag(10);
                _output.WriteLength(__openid__packed_size);
                for (int _i = 0; _i < __openid.Count; _i++)
                {
                    _output.WriteUInt32(__openid[_i]);
                }
            }
            if (dailyleftSpecified)
            {
                _output.WriteTag(16);
                _output.WriteUInt32(__dailyleft);
            }
            if (weekleftSpecified)
            {
                _output.WriteTag(24);
                _output.WriteUInt32(__weekleft);
            }
            if (isdoubletimeSpecified)
            {
                // Tag 32 is field 4 as a varint. WriteBool puts the flag in that varint, and
                // ComputeBoolSize counts its single byte.
                _output.WriteTag(32);
                _output.WriteBool(__isdoubletime);
            }
            if (sceneidSpecified)
            {
                _output.WriteTag(42);
                _output.WriteLength(__sceneid__packed_size);
                for (int _i = 0; _i < __sceneid.Count; _i++)
                {
                    _output.WriteUInt32(__sceneid[_i]);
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
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        // As with the other repeated fields, a packed block and separate unpacked
                        // values are both accepted, and elements are appended in arrival order.
                        if (wire == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                                openid.Add(_input.ReadUInt32());
                        }
                        else
                            openid.Add(_input.ReadUInt32());
                        break;
                    }
                case 2:
                    {
                        dailyleft = _input.ReadUInt32();
                        break;
                    }
                case 3:
                    {
                        weekleft = _input.ReadUInt32();
                        break;
                    }
                case 4:
                    {
                        isdoubletime = _input.ReadBool();
                        break;
                    }
                case 5:
                    {
                        if (wire == global::Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
                        {
                            int length = _input.ReadLength();
                            long limit = _input.Position + length;
                            while (_input.Position < limit)
                                sceneid.Add(_input.ReadUInt32());
                        }
                        else
                            sceneid.Add(_input.ReadUInt32());
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Each packed list's payload size is stored in its own field before the tag and prefix
        /// bytes are added, because WriteTo reuses it for the length prefix. Example: openid {5, 6}
        /// and dailyleft 3, with nothing else set, give (1 + 1 + 2) + (1 + 1) = 6.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (openidSpecified)
            {
                int __itemSize = 0;
                __openid__packed_size = 0;
                for (int _i = 0; _i < __openid.Count; _i++)
                {
                    uint element = __openid[_i];
                    __openid__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                __itemSize = 1 + __openid__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__openid__packed_size);
                _size += __itemSize;
            }
            if (dailyleftSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__dailyleft);
            if (weekleftSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__weekleft);
            if (isdoubletimeSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeBoolSize(__isdoubletime);
            if (sceneidSpecified)
            {
                int __itemSize = 0;
                __sceneid__packed_size = 0;
                for (int _i = 0; _i < __sceneid.Count; _i++)
                {
                    uint element = __sceneid[_i];
                    __sceneid__packed_size += global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
                }
                __itemSize = 1 + __sceneid__packed_size + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(__sceneid__packed_size);
                _size += __itemSize;
            }
            return _size;
        }
    }

    /// <summary>
    /// Single-field message: one uint in field 1, written as tag 8 followed by a varint.
    /// </summary>
    public sealed class EquipReforgeMoreAttackAttr : global::Onemore.Protobuf.IMessage
    {
        private uint __AttrID;
        private bool __AttrIDSpecified;
        private int _size;
        public uint AttrID
        {
            get
            {
                return __AttrID;
            }
            set
            {
                __AttrID = value;
                __AttrIDSpecified = true;
            }
        }

        public bool AttrIDSpecified
        {
            get
            {
                return __AttrIDSpecified;
            }
            set { __AttrIDSpecified = value; }
        }

        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();
            if (AttrIDSpecified)
            {
                _output.WriteTag(8);
                _output.WriteUInt32(__AttrID);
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
            int length = _input.ReadLength();
            long limit = _input.Position + length;
            while (_input.Position < limit)
            {
                uint tag = _input.ReadTag();
                ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wire = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            int field = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field)
            {
                case 1:
                    {
                        AttrID = _input.ReadUInt32();
                        break;
                    }
                default:
                    {
                        _input.SkipField(wire);
                        break;
                    }
            }
        }
        public int GetSize()
        {
            return _size;
        }
        /// <summary>
        /// Example: AttrID 127 gives 1 + 1 = 2 bytes, while 128 needs a second varint byte and
        /// gives 3. An unflagged AttrID gives 0.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
            if (AttrIDSpecified)
                _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__AttrID);
            return _size;
        }
    }
} // TALNEVEX
