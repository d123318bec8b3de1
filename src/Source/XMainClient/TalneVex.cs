namespace TALNEVEX
{    
    /// <summary>
    /// Message with a string field 1 and an unsigned field 2. Every class in this namespace follows
    /// the same pattern. A setter records that a field is present. CalculateSize caches the encoded
    /// length in _size. WriteTo emits only present fields, in field-number order. ReadFrom and
    /// ReadOneField route each incoming tag to the matching setter.
    /// </summary>
    public sealed class ChangeNameNickIdInfo  : global::Onemore.Protobuf.IMessage
    {
	    /// <summary>
	    /// Null means the field is absent. The getter hides this by returning "", so callers never
	    /// see null and must check rolenameSpecified to learn whether the field is present.
	    /// </summary>
	    private string __rolename;
	    public string rolename
	    {
		    get { return __rolename ?? ""; }
		    set { __rolename = value;}
	    }
	    /// <summary>
	    /// Presence follows null, not emptiness. Assigning "" makes the field present, and WriteTo
	    /// then emits tag 10 with a zero-length string. Assigning null through rolename is the only
	    /// way to remove it, because this property has no setter.
	    /// </summary>
	    public bool rolenameSpecified
	    {
		    get {  return __rolename != null; }
	    }
	    private uint __nickid;
	    /// <summary>
	    /// This separate flag is needed because 0 is a valid uint. Without it, a nickid of 0 could
	    /// not be told apart from one that was never set.
	    /// </summary>
	    private bool __nickidSpecified;
	    public uint nickid
	    {
		    get { return __nickid; }
		    // Any assignment marks the field present, including 0. Example: nickid = 0 still
		    // writes tag 16 and a single 0 byte, two bytes in all.
		    set { __nickid = value; __nickidSpecified = true;}
	    }
	    public bool nickidSpecified
	    {
		    get { return __nickidSpecified; }
            // Setting this to false drops the field from both output and size while the stored
            // number stays. Setting it back to true sends the old value again.
            set { __nickidSpecified = value; }
	    }
	
    	
	    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
	    {
		    // The size is only computed while nothing is cached. A nonzero _size from an earlier
		    // call is reused as is, so after changing fields the caller calls CalculateSize again
		    // to refresh what GetSize reports.
		    if (_size == 0)
		    {
			    CalculateSize();
		    }
		    if (rolenameSpecified)
		    {
			    // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type. In the
			    // protobuf encoding a string goes out as a varint byte count followed by its UTF-8
			    // bytes.
			    _output.WriteTag(10);
			    _output.WriteString(__rolename);
		    }
		    if (nickidSpecified)
		    {
			    // Tag 16 is (field 2 << 3) | wire type 0, so the value follows as a varint.
			    _output.WriteTag(16);
			    _output.WriteUInt32(__nickid);
		    }
    	    
	    }
    	
	    /// <summary>
	    /// Holds the encoded length from the last CalculateSize and is 0 until that runs. Parent
	    /// messages read it through GetSize as the length prefix when this message is nested.
	    /// </summary>
	    private int _size;
			
	    /// <summary>
	    /// Top-level read. It consumes fields until ReadTag returns 0, which this loop treats as
	    /// the end of input. Fields missing from the stream keep whatever value the object already
	    /// had.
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
	    /// Read used when this message is embedded in another. It reads the varint length prefix,
	    /// turns it into an absolute end position, and reads fields until Position reaches that
	    /// end. Example: a prefix of 6 read when Position becomes 20 gives an end of 26.
	    /// </summary>
	    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
	    {
            int length = _input.ReadLength();
            // Despite its name, this holds the end offset of the embedded message, not an earlier
            // limit.
            long oldLimit = _input.Position + length;

		    while (_input.Position < oldLimit)
		    {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
	    }
	    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
	    {
            // The low three bits of the tag are the wire type and the remaining bits are the field
            // number. The wire type is only used here, to tell SkipField how many bytes an unknown
            // field occupies.
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
		    {
		        case 1:
		        {
			        // The value goes through the setter, so the field becomes present. If field 1
			        // appears more than once in the stream, the last value wins.
			        rolename = _input.ReadString();
		            break;
		        }
		        case 2:
		        {
			        nickid = _input.ReadUInt32();
		            break;
		        }
		        default:
                {
                    // Unknown field numbers are consumed and not stored, so reading a message and
                    // writing it back drops them.
                    _input.SkipField(wireType);
                    break;
                }
            }
	    }
	  
	    /// <summary>
	    /// Returns the cached value without recomputing it, so it is 0 if CalculateSize has not run
	    /// yet.
	    /// </summary>
	    public int GetSize()
	    {
		    return _size;
	    }
        /// <summary>
        /// Adds tag bytes plus value bytes for each present field and stores the total in _size.
        /// Example: rolename "ab" and nickid 300 give (1 + 1 + 2) + (1 + 2) = 7, because "ab" needs
        /// a one-byte length and 300 needs a two-byte varint.
        /// </summary>
        public int CalculateSize()
        {
            _size = 0;
		    if (rolenameSpecified)
		    {
			    // The leading 1 is the one-byte tag 10. ComputeStringSize covers the length prefix
			    // plus the string's encoded bytes.
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__rolename);
		    }
		    if (nickidSpecified)
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__nickid);
		    }
            return _size;
        }
    }
	/// <summary>
	/// Carries one unsigned field numbered 100, which is high enough that its tag no longer fits in
	/// one byte.
	/// </summary>
	public sealed class directpassArg  : global::Onemore.Protobuf.IMessage
    {
	    private uint __sceneid;
	    private bool __sceneidSpecified;
	    public uint sceneid
	    {
		    get { return __sceneid; }
		    // Assigning the field, even to 0, makes WriteTo send it.
		    set { __sceneid = value; __sceneidSpecified = true;}
	    }
	    public bool sceneidSpecified
	    {
		    get { return __sceneidSpecified; }
            set { __sceneidSpecified = value; }
	    }
	
    	
	    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
	    {
		    if (_size == 0)
		    {
			    CalculateSize();
		    }
		    if (sceneidSpecified)
		    {
			    // Tag 800 is (100 << 3) | 0. As a varint it takes two bytes because it is 128 or
			    // more, which is why CalculateSize adds 2 rather than 1.
			    _output.WriteTag(800);
			    _output.WriteUInt32(__sceneid);
		    }
    	    
	    }
    	
	    private int _size;
			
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
            long oldLimit = _input.Position + length;

		    while (_input.Position < oldLimit)
		    {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
	    }
	    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
	    {
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
		    {
		        // Field 100 is the only number recognised. Every other field, including a field 1,
		        // is skipped.
		        case 100:
		        {
			        sceneid = _input.ReadUInt32();
		            break;
		        }
		        default:
                {
                    _input.SkipField(wireType);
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
		    if (sceneidSpecified)
		    {
			    // The 2 counts the two tag bytes. Example: sceneid 5 gives 2 + 1 = 3 bytes, and
			    // sceneid 200 gives 2 + 2 = 4.
			    _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneid);
		    }
            return _size;
        }
    }
    /// <summary>
    /// Response that pairs an ErrorCode in field 100 with an unsigned count in field 101. Both tags
    /// need two bytes.
    /// </summary>
    public sealed class directpassRes  : global::Onemore.Protobuf.IMessage
    {
	    /// <summary>
	    /// Until it is assigned, this holds the enum's zero value and resultSpecified stays false,
	    /// so nothing is written for it.
	    /// </summary>
	    private ErrorCode __result;
	    private bool __resultSpecified;
	    public ErrorCode result
	    {
		    get { return __result; }
		    set { __result = value; __resultSpecified = true;}
	    }
	    public bool resultSpecified
	    {
		    get { return __resultSpecified; }
            set { __resultSpecified = value; }
	    }
	
	    private uint __abyssleftcount;
	    private bool __abyssleftcountSpecified;
	    public uint abyssleftcount
	    {
		    get { return __abyssleftcount; }
		    set { __abyssleftcount = value; __abyssleftcountSpecified = true;}
	    }
	    public bool abyssleftcountSpecified
	    {
		    get { return __abyssleftcountSpecified; }
            set { __abyssleftcountSpecified = value; }
	    }
	
    	
	    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
	    {
		    if (_size == 0)
		    {
			    CalculateSize();
		    }
		    if (resultSpecified)
		    {
			    _output.WriteTag(800);
			    // The enum is cast to int and written as a varint.
			    _output.WriteEnum((int)__result);
		    }
		    if (abyssleftcountSpecified)
		    {
			    // Tag 808 is (101 << 3) | 0. Like 800, it takes two varint bytes.
			    _output.WriteTag(808);
			    _output.WriteUInt32(__abyssleftcount);
		    }
    	    
	    }
    	
	    private int _size;
			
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
            long oldLimit = _input.Position + length;

		    while (_input.Position < oldLimit)
		    {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
	    }
	    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
	    {
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
		    {
		        case 100:
		        {
			        // The cast accepts any integer, so a code that ErrorCode does not name is kept
			        // as its raw number.
			        result = (ErrorCode) _input.ReadEnum();
		            break;
		        }
		        case 101:
		        {
			        abyssleftcount = _input.ReadUInt32();
		            break;
		        }
		        default:
                {
                    _input.SkipField(wireType);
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
		    if (resultSpecified)
		    {
			    // Two tag bytes plus the varint length of the enum's integer value. Example: both
			    // fields present with values under 128 total 3 + 3 = 6 bytes.
			    _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __result);
		    }
		    if (abyssleftcountSpecified)
		    {
			    _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__abyssleftcount);
		    }
            return _size;
        }
    }
	
    /// <summary>
    /// Request carrying a single unsigned field 1.
    /// </summary>
    public sealed class GetProfessionChallengeRankInfoArg  : global::Onemore.Protobuf.IMessage
    {
	    private uint __professionid;
	    private bool __professionidSpecified;
	    public uint professionid
	    {
		    get { return __professionid; }
		    set { __professionid = value; __professionidSpecified = true;}
	    }
	    public bool professionidSpecified
	    {
		    get { return __professionidSpecified; }
            set { __professionidSpecified = value; }
	    }
	
    	
	    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
	    {
		    if (_size == 0)
		    {
			    CalculateSize();
		    }
		    if (professionidSpecified)
		    {
			    // Tag 8 is (field 1 << 3) | wire type 0.
			    _output.WriteTag(8);
			    _output.WriteUInt32(__professionid);
		    }
    	    
	    }
    	
	    private int _size;
			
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
            long oldLimit = _input.Position + length;

		    while (_input.Position < oldLimit)
		    {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
	    }
	    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
	    {
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
		    {
		        case 1:
		        {
			        professionid = _input.ReadUInt32();
		            break;
		        }
		        default:
                {
                    _input.SkipField(wireType);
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
		    if (professionidSpecified)
		    {
			    // Varints hold 7 bits per byte. Example: professionid 127 gives 1 + 1 = 2 bytes,
			    // while 128 gives 1 + 2 = 3.
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__professionid);
		    }
            return _size;
        }
    }
    /// <summary>
    /// Response with an ErrorCode in field 1, a signed rank in field 2, and a repeated list of
    /// embedded ProfessionChallengeRankData messages in field 3.
    /// </summary>
    public sealed class GetProfessionChallengeRankInfoRes  : global::Onemore.Protobuf.IMessage
    {
	    private ErrorCode __errorCode;
	    private bool __errorCodeSpecified;
	    public ErrorCode errorCode
	    {
		    get { return __errorCode; }
		    set { __errorCode = value; __errorCodeSpecified = true;}
	    }
	    public bool errorCodeSpecified
	    {
		    get { return __errorCodeSpecified; }
            set { __errorCodeSpecified = value; }
	    }
	
	    private int __rank;
	    private bool __rankSpecified;
	    public int rank
	    {
		    get { return __rank; }
		    set { __rank = value; __rankSpecified = true;}
	    }
	    public bool rankSpecified
	    {
		    get { return __rankSpecified; }
            set { __rankSpecified = value; }
	    }
	
	    /// <summary>
	    /// The list is created once and never replaced. Callers fill it through the getter, and
	    /// reads append to it, so reading into an instance that already holds entries adds to them.
	    /// </summary>
	    private readonly global::System.Collections.Generic.List<ProfessionChallengeRankData> __infolist = new global::System.Collections.Generic.List<ProfessionChallengeRankData>();
	    public global::System.Collections.Generic.List<ProfessionChallengeRankData> infolist
	    {
		    get { return __infolist; }
	    }
	    /// <summary>
	    /// Presence is based on the count: an empty list writes nothing and adds nothing to the
	    /// size.
	    /// </summary>
	    public bool infolistSpecified
	    {
		    get {  return __infolist.Count > 0; }
	    }
	
	
	    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
	    {
		    if (_size == 0)
		    {
			    CalculateSize();
		    }
		    if (errorCodeSpecified)
		    {
			    _output.WriteTag(8);
			    _output.WriteEnum((int)__errorCode);
		    }
		    if (rankSpecified)
		    {
			    _output.WriteTag(16);
			    _output.WriteInt32(__rank);
		    }
		    if (infolistSpecified)
		    {
                // Each element is written as its own field 3 entry: tag, length, then body. The
                // list order is kept on the wire.
                for(int __i = 0; __i < __infolist.Count; ++__i)
                {
				    // Tag 26 is (field 3 << 3) | wire type 2, marking a length-delimited embedded
				    // message.
				    _output.WriteTag(26);
				    // The length comes from the element's cached _size, which this message's
				    // CalculateSize fills by calling element.CalculateSize. That size pass has to
				    // run before this loop, or the prefix can disagree with the bytes that follow.
				    _output.WriteLength(__infolist[__i].GetSize());
				    __infolist[__i].WriteTo(_output);
			    }
		    }
    	    
	    }
    	
	    private int _size;
			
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
            long oldLimit = _input.Position + length;

		    while (_input.Position < oldLimit)
		    {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
	    }
	    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
	    {
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
		    {
		        case 1:
		        {
			        errorCode = (ErrorCode) _input.ReadEnum();
		            break;
		        }
		        case 2:
		        {
			        rank = _input.ReadInt32();
		            break;
		        }
		        case 3:
		        {
			        // Each field 3 entry creates a new element and reads it with InternalReadFrom.
			        // That call consumes the length prefix and stops at the element's end, so the
			        // next tag read here belongs to this message again.
			        ProfessionChallengeRankData __res = new ProfessionChallengeRankData();
			        __res.InternalReadFrom(_input);
			        infolist.Add(__res);
		            break;
		        }
		        default:
                {
                    _input.SkipField(wireType);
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
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __errorCode);
		    }
		    if (rankSpecified)
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__rank);
		    }
		    if (infolistSpecified)
		    {
                // Running total for all list entries, added to _size once after the loop.
                int _repeat1 = 0;
                for(int __i = 0; __i < __infolist.Count; ++__i)
                {
                    ProfessionChallengeRankData element = __infolist[__i];
                    // Each element costs one tag byte, its body size from a fresh CalculateSize,
                    // and the varint size of that body length. Example: a 10-byte body costs 1 +
                    // 10 + 1 = 12, and a 200-byte body costs 1 + 200 + 2 = 203. The fresh call
                    // also refreshes the element cache that WriteTo uses.
                    _repeat1 += 1 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
                }
                _size += _repeat1;
		    }
            return _size;
        }
    }
	
	
    /// <summary>
    /// Request with two strings, fields 1 and 4, and two numbers, field 2 signed and field 3
    /// unsigned.
    /// </summary>
    public sealed class GetUnitAppearanceNewStringArg  : global::Onemore.Protobuf.IMessage
    {
	    private string __roleid;
	    public string roleid
	    {
		    // An unset roleid reads as "". roleidSpecified is the only way to tell absent from
		    // empty.
		    get { return __roleid ?? ""; }
		    set { __roleid = value;}
	    }
	    public bool roleidSpecified
	    {
		    get {  return __roleid != null; }
	    }
	    private int __mask;
	    private bool __maskSpecified;
	    public int mask
	    {
		    get { return __mask; }
		    // Assigning the field marks it present, so a mask of 0 is still sent.
		    set { __mask = value; __maskSpecified = true;}
	    }
	    public bool maskSpecified
	    {
		    get { return __maskSpecified; }
            set { __maskSpecified = value; }
	    }
	
	    private uint __type;
	    private bool __typeSpecified;
	    public uint type
	    {
		    get { return __type; }
		    set { __type = value; __typeSpecified = true;}
	    }
	    public bool typeSpecified
	    {
		    get { return __typeSpecified; }
            set { __typeSpecified = value; }
	    }
	
	    /// <summary>
	    /// Follows the same null-means-absent rule as roleid. Assigning null through petid removes
	    /// it from the output.
	    /// </summary>
	    private string __petid;
	    public string petid
	    {
		    get { return __petid ?? ""; }
		    set { __petid = value;}
	    }
	    public bool petidSpecified
	    {
		    get {  return __petid != null; }
	    }
    	
	    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
	    {
		    if (_size == 0)
		    {
			    CalculateSize();
		    }
		    if (roleidSpecified)
		    {
			    _output.WriteTag(10);
			    _output.WriteString(__roleid);
		    }
		    if (maskSpecified)
		    {
			    _output.WriteTag(16);
			    _output.WriteInt32(__mask);
		    }
		    if (typeSpecified)
		    {
			    // Tag 24 is (field 3 << 3) | wire type 0.
			    _output.WriteTag(24);
			    _output.WriteUInt32(__type);
		    }
		    if (petidSpecified)
		    {
			    // Tag 34 is (field 4 << 3) | wire type 2, the same length-delimited type as tag 10
			    // used for roleid.
			    _output.WriteTag(34);
			    _output.WriteString(__petid);
		    }
	    }
    	
	    private int _size;
			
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
            long oldLimit = _input.Position + length;

		    while (_input.Position < oldLimit)
		    {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
	    }
	    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
	    {
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
		    {
		        case 1:
		        {
			        roleid = _input.ReadString();
		            break;
		        }
		        case 2:
		        {
			        mask = _input.ReadInt32();
		            break;
		        }
		        case 3:
		        {
			        type = _input.ReadUInt32();
		            break;
		        }
		        case 4:
		        {
			        // Reads with the same string routine as field 1. The two strings are told
			        // apart only by field number.
			        petid = _input.ReadString();
		            break;
		        }
		        default:
                {
                    _input.SkipField(wireType);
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
            // Example: roleid "" with type 1 and no other fields gives (1 + 1) + (1 + 1) = 4
            // bytes. The empty string counts as present and costs a tag plus a zero-length byte.
            _size = 0;
		    if (roleidSpecified)
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__roleid);
		    }
		    if (maskSpecified)
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeInt32Size(__mask);
		    }
		    if (typeSpecified)
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
		    }
		    if (petidSpecified)
		    {
			    _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__petid);
		    }
            return _size;
        }
    }

	/// <summary>
	/// Declares no fields. It writes nothing, its size is 0, and reading consumes and discards
	/// every field in the input.
	/// </summary>
	public sealed class GetProfessionChallengeRankCountArg  : global::Onemore.Protobuf.IMessage
	{

		public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// CalculateSize only resets _size to 0, so this branch runs on every call and has
				// no effect.
				CalculateSize();
			}
		}

		private int _size;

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
			long oldLimit = _input.Position + length;

			while (_input.Position < oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
		{
			global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			// Only the default case exists, so every field number is skipped.
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
				default:
					{
						_input.SkipField(wireType);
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
			// Always 0, so _size never caches a nonzero value and GetSize always reports 0.
			_size = 0;
			return _size;
		}
	}
	/// <summary>
	/// Response with an ErrorCode in field 1 and two unsigned counts in fields 2 and 3, each
	/// written as a varint.
	/// </summary>
	public sealed class GetProfessionChallengeRankCountRes  : global::Onemore.Protobuf.IMessage
	{
		private ErrorCode __errorCode;
		private bool __errorCodeSpecified;
		public ErrorCode errorCode
		{
			get { return __errorCode; }
			set { __errorCode = value; __errorCodeSpecified = true;}
		}
		public bool errorCodeSpecified
		{
			get { return __errorCodeSpecified; }
			set { __errorCodeSpecified = value; }
		}

		/// <summary>
		/// Has its own flag, so a count of 0 that is explicitly assigned is still sent and can be
		/// told apart from no count at all.
		/// </summary>
		private uint __count;
		private bool __countSpecified;
		public uint count
		{
			get { return __count; }
			set { __count = value; __countSpecified = true;}
		}
		public bool countSpecified
		{
			get { return __countSpecified; }
			set { __countSpecified = value; }
		}

		private uint __buyCount;
		private bool __buyCountSpecified;
		public uint buyCount
		{
			get { return __buyCount; }
			set { __buyCount = value; __buyCountSpecified = true;}
		}
		public bool buyCountSpecified
		{
			get { return __buyCountSpecified; }
			set { __buyCountSpecified = value; }
		}


		public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (errorCodeSpecified)
			{
				// Tag 8 is field 1 with varint wire type, the same as the other responses that put
				// ErrorCode first.
				_output.WriteTag(8);
				_output.WriteEnum((int)__errorCode);
			}
			if (countSpecified)
			{
				_output.WriteTag(16);
				_output.WriteUInt32(__count);
			}
			if (buyCountSpecified)
			{
				// Tag 24 is (field 3 << 3) | wire type 0.
				_output.WriteTag(24);
				_output.WriteUInt32(__buyCount);
			}

		}

		private int _size;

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
			long oldLimit = _input.Position + length;

			while (_input.Position < oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
		{
			global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
				case 1:
					{
						errorCode = (ErrorCode) _input.ReadEnum();
						break;
					}
				case 2:
					{
						count = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						// Overwrites any buyCount already held and marks it present.
						buyCount = _input.ReadUInt32();
						break;
					}
				default:
					{
						_input.SkipField(wireType);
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
			// Example: all three fields present, with errorCode 0, count 3 and buyCount 1, give 2
			// + 2 + 2 = 6 bytes. An enum value of 0 still takes one varint byte once it is
			// present.
			if (errorCodeSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __errorCode);
			}
			if (countSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__count);
			}
			if (buyCountSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__buyCount);
			}
			return _size;
		}
	}
	/// <summary>
	/// Another request with no fields. It always sizes to 0, writes nothing, and skips any field it
	/// reads.
	/// </summary>
	public sealed class BuyProfessionChallengeCountArg  : global::Onemore.Protobuf.IMessage
	{
		
		public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
		}

		private int _size;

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
			long oldLimit = _input.Position + length;

			while (_input.Position < oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
		{
			global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			// With no cases besides default, every field number is discarded.
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
				default:
					{
						_input.SkipField(wireType);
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
	/// Response with an ErrorCode in field 1 and two unsigned counts in fields 2 and 3. Its layout
	/// matches GetProfessionChallengeRankCountRes, but its member names differ.
	/// </summary>
	public sealed class BuyProfessionChallengeCountRes  : global::Onemore.Protobuf.IMessage
	{
		private ErrorCode __errorCode;
		private bool __errorCodeSpecified;
		public ErrorCode errorCode
		{
			get { return __errorCode; }
			set { __errorCode = value; __errorCodeSpecified = true;}
		}
		public bool errorCodeSpecified
		{
			get { return __errorCodeSpecified; }
			set { __errorCodeSpecified = value; }
		}

		/// <summary>
		/// Stays unsent until it is assigned, or until canUseCountSpecified is set to true.
		/// </summary>
		private uint __canUseCount;
		private bool __canUseCountSpecified;
		public uint canUseCount
		{
			get { return __canUseCount; }
			set { __canUseCount = value; __canUseCountSpecified = true;}
		}
		public bool canUseCountSpecified
		{
			get { return __canUseCountSpecified; }
			set { __canUseCountSpecified = value; }
		}

		private uint __buycount;
		private bool __buycountSpecified;
		public uint buycount
		{
			get { return __buycount; }
			set { __buycount = value; __buycountSpecified = true;}
		}
		public bool buycountSpecified
		{
			get { return __buycountSpecified; }
			set { __buycountSpecified = value; }
		}

		
		public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (errorCodeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteEnum((int)__errorCode);
			}
			if (canUseCountSpecified)
			{
				// Tag 16 is (field 2 << 3) | wire type 0.
				_output.WriteTag(16);
				_output.WriteUInt32(__canUseCount);
			}
			if (buycountSpecified)
			{
				_output.WriteTag(24);
				_output.WriteUInt32(__buycount);
			}

		}

		private int _size;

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
			long oldLimit = _input.Position + length;

			while (_input.Position < oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
		{
			global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
				case 1:
					{
						errorCode = (ErrorCode) _input.ReadEnum();
						break;
					}
				case 2:
					{
						// Assigning through the property marks field 2 present for any later
						// WriteTo.
						canUseCount = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						buycount = _input.ReadUInt32();
						break;
					}
				default:
					{
						_input.SkipField(wireType);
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
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __errorCode);
			}
			if (canUseCountSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__canUseCount);
			}
			if (buycountSpecified)
			{
				// Example: buycount 300 adds 1 + 2 = 3 bytes, because 300 needs two varint bytes.
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__buycount);
			}
			return _size;
		}
	}
	/// <summary>
	/// Wraps a single string field 1. The damage value is carried as text, not as a number.
	/// </summary>
	public sealed class ProfessionChallengeDamageData  : global::Onemore.Protobuf.IMessage
	{
		private string __damage;
		public string damage
		{
			// Returns "" when unset. Use damageSpecified to tell an absent value from an empty
			// one.
			get { return __damage ?? ""; }
			set { __damage = value;}
		}
		public bool damageSpecified
		{
			get {  return __damage != null; }
		}


		public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (damageSpecified)
			{
				// Tag 10 is field 1, length-delimited, so the value goes out as a length prefix
				// and then its bytes.
				_output.WriteTag(10);
				_output.WriteString(__damage);
			}

		}

		private int _size;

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
			long oldLimit = _input.Position + length;

			while (_input.Position < oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
		{
			global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
				case 1:
					{
						// The string is stored through the setter. A later field 1 in the same
						// stream replaces it.
						damage = _input.ReadString();
						break;
					}
				default:
					{
						_input.SkipField(wireType);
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
			if (damageSpecified)
			{
				// Example: damage "1234" gives 1 tag byte + 1 length byte + 4 bytes = 6.
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(__damage);
			}
			return _size;
		}
	}

	/// <summary>
	/// Combines a repeated list of embedded TreasuresLines messages in field 1 with three scalars:
	/// unsigned field 2, bool field 3 and unsigned field 4.
	/// </summary>
	public sealed class TreasuresData  : global::Onemore.Protobuf.IMessage
	{
		/// <summary>
		/// The list is never replaced. ReadOneField appends to it, so it keeps any entries already
		/// present before a read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TreasuresLines> __reward = new global::System.Collections.Generic.List<TreasuresLines>();
		public global::System.Collections.Generic.List<TreasuresLines> reward
		{
			get { return __reward; }
		}
		/// <summary>
		/// The list counts as present only when it has at least one entry.
		/// </summary>
		public bool rewardSpecified
		{
			get {  return __reward.Count > 0; }
		}

		private uint __count;
		private bool __countSpecified;
		public uint count
		{
			get { return __count; }
			set { __count = value; __countSpecified = true;}
		}
		public bool countSpecified
		{
			get { return __countSpecified; }
			set { __countSpecified = value; }
		}

		private bool __isrefresh;
		private bool __isrefreshSpecified;
		/// <summary>
		/// The setter marks the field present even for false, so false is sent as an explicit 0
		/// rather than left out.
		/// </summary>
		public bool isrefresh
		{
			get { return __isrefresh; }
			set { __isrefresh = value; __isrefreshSpecified = true;}
		}
		public bool isrefreshSpecified
		{
			get { return __isrefreshSpecified; }
			set { __isrefreshSpecified = value; }
		}

		private uint __resttime;
		private bool __resttimeSpecified;
		public uint resttime
		{
			get { return __resttime; }
			set { __resttime = value; __resttimeSpecified = true;}
		}
		public bool resttimeSpecified
		{
			get { return __resttimeSpecified; }
			set { __resttimeSpecified = value; }
		}

		
		public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (rewardSpecified)
			{
				// Each entry gets its own tag 10, field 1 with the length-delimited wire type,
				// followed by its cached size and its body.
				for (int __i = 0; __i < __reward.Count; ++__i)
				{
					_output.WriteTag(10);
					// Relies on the element's _size, which the loop in CalculateSize sets through
					// element.CalculateSize.
					_output.WriteLength(__reward[__i].GetSize());
					__reward[__i].WriteTo(_output);
				}
			}
			if (countSpecified)
			{
				_output.WriteTag(16);
				_output.WriteUInt32(__count);
			}
			if (isrefreshSpecified)
			{
				_output.WriteTag(24);
				// A bool goes out as a one-byte varint, 0 or 1.
				_output.WriteBool(__isrefresh);
			}
			if (resttimeSpecified)
			{
				_output.WriteTag(32);
				// Tag 32 is (field 4 << 3) | wire type 0.
				_output.WriteUInt32(__resttime);
			}

		}

		private int _size;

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
			long oldLimit = _input.Position + length;

			while (_input.Position < oldLimit)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}
		private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
		{
			global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
				case 1:
					{
						// A new TreasuresLines is created for each field 1 entry and reads only up
						// to its own length prefix. The rest of the stream is then left to this
						// loop.
						TreasuresLines __res = new TreasuresLines();
						__res.InternalReadFrom(_input);
						reward.Add(__res);
						break;
					}
				case 2:
					{
						count = _input.ReadUInt32();
						break;
					}
				case 3:
					{
						// The value goes through the setter, so a read false still marks the field
						// present.
						isrefresh = _input.ReadBool();
						break;
					}
				case 4:
					{
						resttime = _input.ReadUInt32();
						break;
					}
				default:
					{
						_input.SkipField(wireType);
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
			if (rewardSpecified)
			{
				int _repeat1 = 0;
				for (int __i = 0; __i < __reward.Count; ++__i)
				{
					TreasuresLines element = __reward[__i];
					// Each entry costs one tag byte, its body size, and the varint size of that
					// body length. Example: two entries with 4-byte bodies give 2 × (1 + 4 + 1) =
					// 12 bytes.
					_repeat1 += 1 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
				}
				_size += _repeat1;
			}
			if (countSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__count);
			}
			if (isrefreshSpecified)
			{
				// A present bool always costs 2 bytes: one for tag 24 and one for the value.
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeBoolSize(__isrefresh);
			}
			if (resttimeSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__resttime);
			}
			return _size;
		}
	}
	/// <summary>
	/// Request with no fields. Writing produces no bytes, and reading skips everything until
	/// ReadTag returns 0.
	/// </summary>
	public sealed class GetTreasuresInfoArg  : global::Onemore.Protobuf.IMessage
    {
        public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }
        }

        private int _size;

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
            long oldLimit = _input.Position + length;

            while (_input.Position < oldLimit)
            {
                uint _tag = _input.ReadTag();
                ReadOneField(_input, _tag);
            }
        }
        private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
        {
            global::Onemore.Protobuf.WireFormat.WireType wireType = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
            // No field numbers are recognised, so every field in the input is passed to SkipField.
            switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
            {
                default:
                    {
                        _input.SkipField(wireType);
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
            // Always 0, so GetSize reports 0 and WriteTo writes nothing.
            _size = 0;
            return _size;
        }
    }
}
