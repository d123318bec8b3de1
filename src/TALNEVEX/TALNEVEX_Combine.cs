/*
 * Defines three messages that encode and decode themselves in the protobuf wire format. The first
 * pairs an error code with an optional nested buff message. The second holds three varint fields,
 * and the third holds a single error code. Each scalar field keeps its value plus a specified
 * flag, and only flagged or non-null fields are sized and written. WriteTo writes length prefixes
 * from sizes cached by CalculateSize and runs CalculateSize itself only when the cache is zero.
 * ReadFrom parses a whole stream up to a zero tag, InternalReadFrom parses one length-prefixed
 * nested copy, and both route every tag through ReadOneField.
 */
namespace TALNEVEX
{
  /// <summary>
  /// Message with field numbers 100 and 101, high enough that each tag needs two varint bytes
  /// instead of one.
  /// </summary>
  public sealed class GuildFishRes : global::Onemore.Protobuf.IMessage
  {
    private global::TALNEVEX.ErrorCode __result;
    /// <summary>
    /// Assigning result marks it specified, even when the value is the enum default, so it will be
    /// written. Parsed values take the same path.
    /// </summary>
    public global::TALNEVEX.ErrorCode result
    {
      get { return __result; }
      set
      {
        __result = value;
        __resultSpecified = true;
      }
    }
    /// <summary>
    /// Clearing this flag drops result from the output but leaves the stored value in place.
    /// </summary>
    private bool __resultSpecified;
    public bool resultSpecified
    {
      get { return __resultSpecified; }
      set { __resultSpecified = value; }
    }

    private global::TALNEVEX.GuildBuffData __buff;
    public global::TALNEVEX.GuildBuffData buff
    {
      get { return __buff; }
      set { __buff = value; }
    }
    /// <summary>
    /// buff has no flag of its own: non-null means present, so assigning null removes field 101
    /// from the output.
    /// </summary>
    public bool buffSpecified
    {
      get { return __buff != null; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      // The size is cached and recomputed here only while it is zero, so the length prefix for
      // buff comes from whatever CalculateSize last stored in buff. Call CalculateSize after the
      // last change and before writing.
      if (_size == 0) { CalculateSize(); }
      if (resultSpecified)
      {
        // 800 is 100 * 8 + 0, which is field 100 with wire type 0 (varint); it encodes as two tag
        // bytes.
        _output.WriteTag(800);

        _output.WriteEnum((int)result);
      }
      if (buffSpecified)
      {
        // 810 is 101 * 8 + 2, which is field 101 as a length-delimited value, followed by the
        // nested byte count and then the nested fields.
        _output.WriteTag(810);

        _output.WriteLength(buff.GetSize());
        buff.WriteTo(_output);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      // Reads tags until ReadTag yields 0. Fields already set on this instance keep their values
      // unless the stream carries them again.
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      // A nested copy is bounded by its own length prefix. Reading stops once Position reaches
      // start plus that length, so the bytes after it stay for the enclosing message.
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      // Dispatch uses only the field number; the wire type matters only for skipping unrecognised
      // fields.
      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 100:
          {
            // The cast accepts any integer, including values with no named ErrorCode member.
            this.result = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
            break;
          }
        case 101:
          {
            // An existing buff is reused, so a second field 101 merges into the same object:
            // repeated subfields overwrite, and absent ones keep their earlier values.
            if (buff == null) { buff = new global::TALNEVEX.GuildBuffData(); }

            buff.InternalReadFrom(_input);
            break;
          }
        default:
          {
            // Unrecognised field numbers are skipped by wire type, so a message carrying extra
            // fields still parses.
            _input.SkipField(wireType);
            break;
          }
      }
    }

    /// <summary>
    /// Encoded length from the last CalculateSize. It is zero before that call and for an empty
    /// message, and WriteTo then recomputes it.
    /// </summary>
    private int _size;
    public int GetSize()
    {
      return _size;
    }

    public int CalculateSize()
    {
      _size = 0;

      if (resultSpecified)
      {
        // Two tag bytes plus the varint enum; e.g. result 3 costs 2 + 1 = 3 bytes.
        _size += 2 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)result);
      }
      if (buffSpecified)
      {
        // C# evaluates left to right, so buff.CalculateSize runs before buff.GetSize and the
        // prefix uses the fresh count; e.g. a 5-byte buff adds 2 + 5 + 1 = 8.
        _size += 2 + buff.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(buff.GetSize());
      }

      return _size;
    }
  }
  /// <summary>
  /// 机甲操作请求
  /// </summary>
  public sealed class MechaOperationArg : global::Onemore.Protobuf.IMessage
  {
    private global::TALNEVEX.MechaOpType __type;
    /// <summary>
    /// 操作类型
    /// </summary>
    public global::TALNEVEX.MechaOpType type
    {
      get { return __type; }
      set
      {
        __type = value;
        __typeSpecified = true;
      }
    }
    private bool __typeSpecified;
    /// <summary>
    /// 操作类型
    /// </summary>
    public bool typeSpecified
    {
      get { return __typeSpecified; }
      set { __typeSpecified = value; }
    }

    private uint __mechaID;
    /// <summary>
    /// 机甲ID
    /// </summary>
    public uint mechaID
    {
      get { return __mechaID; }
      set
      {
        __mechaID = value;
        __mechaIDSpecified = true;
      }
    }
    private bool __mechaIDSpecified;
    /// <summary>
    /// 机甲ID
    /// </summary>
    public bool mechaIDSpecified
    {
      get { return __mechaIDSpecified; }
      set { __mechaIDSpecified = value; }
    }

    private uint __skinID;
    /// <summary>
    /// 皮肤ID
    /// </summary>
    public uint skinID
    {
      get { return __skinID; }
      set
      {
        __skinID = value;
        __skinIDSpecified = true;
      }
    }
    private bool __skinIDSpecified;
    /// <summary>
    /// 皮肤ID
    /// </summary>
    public bool skinIDSpecified
    {
      get { return __skinIDSpecified; }
      set { __skinIDSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0) { CalculateSize(); }
      // Fields are written in field-number order. Tags 8, 16 and 24 are fields 1 to 3 with wire
      // type 0, each one byte long.
      if (typeSpecified)
      {
        _output.WriteTag(8);

        _output.WriteEnum((int)type);
      }
      if (mechaIDSpecified)
      {
        _output.WriteTag(16);

        _output.WriteUInt32(mechaID);
      }
      if (skinIDSpecified)
      {
        _output.WriteTag(24);

        _output.WriteUInt32(skinID);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            // Parsed values go through the setters, so every field read from the stream becomes
            // flagged and is written again if this object is re-sent.
            this.type = (global::TALNEVEX.MechaOpType)_input.ReadEnum();
            break;
          }
        case 2:
          {
            this.mechaID = _input.ReadUInt32();
            break;
          }
        case 3:
          {
            this.skinID = _input.ReadUInt32();
            break;
          }
        default:
          {
            _input.SkipField(wireType);
            break;
          }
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

      if (typeSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)type);
      }
      if (mechaIDSpecified)
      {
        // One tag byte plus the varint length; e.g. mechaID 300 needs two varint bytes, giving 3,
        // while a flagged 0 still costs 1 + 1 = 2.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(mechaID);
      }
      if (skinIDSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(skinID);
      }

      return _size;
    }
  }
  /// <summary>
  /// 机甲操作回应
  /// </summary>
  public sealed class MechaOperationRes : global::Onemore.Protobuf.IMessage
  {
    private global::TALNEVEX.ErrorCode __errorcode;
    /// <summary>
    /// 错误码
    /// </summary>
    public global::TALNEVEX.ErrorCode errorcode
    {
      get { return __errorcode; }
      set
      {
        __errorcode = value;
        __errorcodeSpecified = true;
      }
    }
    private bool __errorcodeSpecified;
    /// <summary>
    /// 错误码
    /// </summary>
    public bool errorcodeSpecified
    {
      get { return __errorcodeSpecified; }
      set { __errorcodeSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      // Once errorcode is flagged the cache can't be zero, because the tag alone is one byte. An
      // unflagged message recomputes a zero size on every write.
      if (_size == 0) { CalculateSize(); }
      if (errorcodeSpecified)
      {
        _output.WriteTag(8);

        _output.WriteEnum((int)errorcode);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            this.errorcode = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
            break;
          }
        default:
          {
            _input.SkipField(wireType);
            break;
          }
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

      if (errorcodeSpecified)
      {
        // Tag 8 takes one byte; e.g. a flagged errorcode of 0 still adds 1 + 1 = 2 bytes.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)errorcode);
      }

      return _size;
    }
  }
}
