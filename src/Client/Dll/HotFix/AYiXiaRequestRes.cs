/*
 * Carries a reply with an error code, three unsigned counters and a flag, each optional, encoded
 * under protobuf field numbers 100 to 104. Every setter also raises the matching Specified flag.
 * WriteTo, CalculateSize and ReadOneField all key off those flags or field numbers in the same
 * order. Reading accepts fields in any order: a repeated field number overwrites the earlier
 * value, and unknown numbers are skipped. CalculateSize must run, directly or through WriteTo
 * while the cache is zero, before GetSize reports anything but 0.
 */
namespace TALNEVEX
{
  public sealed class AYiXiaRequestRes : Onemore.Protobuf.IMessage
  {
    
    private ErrorCode __errorcode;
    private bool __errorcodeSpecified;
    private uint __purchtimes;
    private bool __purchtimesSpecified;
    private uint __satiety;
    private bool __satietySpecified;
    private uint __reward;
    private bool __rewardSpecified;
    private bool __isget;
    private bool __isgetSpecified;
    private int _size = 0;
    public ErrorCode errorcode
    {
      get { return __errorcode; }
      set
      {
        __errorcode = value;
        __errorcodeSpecified = true;
      }
    }
    /// <summary>
    /// Clearing this flag drops errorcode from WriteTo and CalculateSize without resetting the
    /// stored value, so the getter still returns the old code.
    /// </summary>
    public bool errorcodeSpecified
    {
      get { return __errorcodeSpecified; }
      set { __errorcodeSpecified = value; }
    }
    public uint purchtimes
    {
      get { return __purchtimes; }
      set
      {
        __purchtimes = value;
        __purchtimesSpecified = true;
      }
    }
    public bool purchtimesSpecified
    {
      get { return __purchtimesSpecified; }
      set { __purchtimesSpecified = value; }
    }
    public uint satiety
    {
      get { return __satiety; }
      set
      {
        __satiety = value;
        __satietySpecified = true;
      }
    }
    public bool satietySpecified
    {
      get { return __satietySpecified; }
      set { __satietySpecified = value; }
    }
    public uint reward
    {
      get { return __reward; }
      set
      {
        __reward = value;
        __rewardSpecified = true;
      }
    }
    public bool rewardSpecified
    {
      get { return __rewardSpecified; }
      set { __rewardSpecified = value; }
    }
    public bool isget
    {
      get { return __isget; }
      set
      {
        __isget = value;
        __isgetSpecified = true;
      }
    }
    public bool isgetSpecified
    {
      get { return __isgetSpecified; }
      set { __isgetSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      // The size is recomputed only while the cache is zero. After an earlier call, later field
      // changes leave GetSize reporting the old length until CalculateSize is called again.
      if (_size == 0)
        CalculateSize();
      
      if (errorcodeSpecified)
      {
        // Tags 800, 808, 816, 824 and 832 are fields 100 to 104 times eight with varint wire type
        // 0, and each needs two tag bytes.
        _output.WriteTag(800u);
        _output.WriteEnum((int) __errorcode);
      }
      if (purchtimesSpecified)
      {
        _output.WriteTag(808u);
        _output.WriteUInt32(__purchtimes);
      }
      if (satietySpecified)
      {
        _output.WriteTag(816u);
        _output.WriteUInt32(__satiety);
      }
      if (rewardSpecified)
      {
        _output.WriteTag(824u);
        _output.WriteUInt32(__reward);
      }
      if (isgetSpecified)
      {
        _output.WriteTag(832u);
        _output.WriteBool(__isget);
      }
      
    }
    
    public void ReadFrom(Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
        ReadOneField(_input, tag);
    }
    
    /// <summary>
    /// Reads a length prefix and stops once Position reaches start plus that length, which is how
    /// the message is read when embedded inside another. ReadFrom instead runs until ReadTag
    /// returns 0.
    /// </summary>
    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
    {
      int length = _input.ReadLength();
      long end = _input.Position + length;
      while (_input.Position < end)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }
    
    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
    {
      Onemore.Protobuf.WireFormat.WireType wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (fieldNumber)
      {
        case 100:
        {
          errorcode = (ErrorCode) _input.ReadEnum();
          break;
        }
        case 101:
        {
          purchtimes = _input.ReadUInt32();
          break;
        }
        case 102:
        {
          satiety = _input.ReadUInt32();
          break;
        }
        case 103:
        {
          reward = _input.ReadUInt32();
          break;
        }
        case 104:
        {
          isget = _input.ReadBool();
          break;
        }
        default:
          // Unknown fields are consumed by wire type and discarded, so a later WriteTo does not
          // reproduce them.
          _input.SkipField(wire);
          break;
      }
    }
    public int GetSize()
    {
      return this._size;
    }
    
    public int CalculateSize()
    {
      _size = 0;
      if (errorcodeSpecified)
      {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __errorcode);
      }
      if (purchtimesSpecified)
      {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__purchtimes);
      }
      if (satietySpecified)
      {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__satiety);
      }
      if (rewardSpecified)
      {
        // Example: with only reward set to 5, the total is 2 tag bytes plus 1 varint byte, so 3.
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__reward);
      }
      if (isgetSpecified)
      {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isget);
      }
      
      return _size;
    }
    
  }
  
}
