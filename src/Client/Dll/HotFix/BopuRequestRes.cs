/*
 * Carries a reply made of an error code, two optional counters and five repeated lists: packed
 * unsigned and bool lists, and two lists of nested messages. Lists have getters only and count as
 * present only when non-empty; scalars are present once set. CalculateSize walks the same fields
 * as WriteTo, storing each packed list's byte length and each child's size, and WriteTo depends on
 * those stored values for its length prefixes. Reading appends to the lists without clearing them,
 * so reading into a used instance accumulates entries.
 */
namespace TALNEVEX
{
  public sealed class BopuRequestRes : Onemore.Protobuf.IMessage
  {
    /// <summary>
    /// The lists are created once with the object and have no setters, so callers add items to them
    /// directly.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> __rewards = new System.Collections.Generic.List<uint>();
    private readonly System.Collections.Generic.List<BopuJackpotData> __grade = new System.Collections.Generic.List<BopuJackpotData>();
    private readonly System.Collections.Generic.List<TreasuresItemBrief> __ret = new System.Collections.Generic.List<TreasuresItemBrief>();
    private readonly System.Collections.Generic.List<bool> __isprize = new System.Collections.Generic.List<bool>();
    private readonly System.Collections.Generic.List<uint> __active_chest = new System.Collections.Generic.List<uint>();
    private ErrorCode __errorcode;
    private bool __errorcodeSpecified;
    /// <summary>
    /// Byte count of the packed rewards values, excluding the tag and length prefix. It is set only
    /// by CalculateSize and consumed by WriteTo.
    /// </summary>
    private int __rewards__packed_size = 0;
    private uint __jackpotid;
    private bool __jackpotidSpecified;
    private int __isprize__packed_size = 0;
    private int __active_chest__packed_size = 0;
    private uint __cnt;
    private bool __cntSpecified;
    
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
    public bool errorcodeSpecified
    {
      get { return __errorcodeSpecified; }
      set { __errorcodeSpecified = value; }
    }
    public System.Collections.Generic.List<uint> rewards
    {
      get { return __rewards; }
    }
    public bool rewardsSpecified
    {
      get { return this.__rewards.Count > 0; }
    }
    public System.Collections.Generic.List<BopuJackpotData> grade
    {
      get { return __grade; }
    }
    public bool gradeSpecified
    {
      get { return this.__grade.Count > 0; }
    }
    public uint jackpotid
    {
      get { return __jackpotid; }
      set
      {
        __jackpotid = value;
        __jackpotidSpecified = true;
      }
    }
    public bool jackpotidSpecified
    {
      get { return __jackpotidSpecified; }
      set { __jackpotidSpecified = value; }
    }
    public System.Collections.Generic.List<TreasuresItemBrief> ret
    {
      get { return __ret; }
    }
    public bool retSpecified
    {
      get { return this.__ret.Count > 0; }
    }
    public System.Collections.Generic.List<bool> isprize
    {
      get { return __isprize; }
    }
    public bool isprizeSpecified
    {
      get { return this.__isprize.Count > 0; }
    }
    public System.Collections.Generic.List<uint> active_chest
    {
      get { return __active_chest; }
    }
    public bool active_chestSpecified
    {
      get { return this.__active_chest.Count > 0; }
    }
    public uint cnt
    {
      get { return __cnt; }
      set
      {
        __cnt = value;
        __cntSpecified = true;
      }
    }
    public bool cntSpecified
    {
      get { return __cntSpecified; }
      set { __cntSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      // The packed lengths and child sizes are refreshed only in CalculateSize, so that call has
      // to follow the last list change. Once _size is nonzero, this check does not redo it.
      if (_size == 0)
        CalculateSize();
      
      if (errorcodeSpecified)
      {
        _output.WriteTag(8u);
        _output.WriteEnum((int) __errorcode);
      }
      if (rewardsSpecified)
      {
        // Tag 18 is field 2 with wire type 2 (length-delimited): one tag, one length, then all
        // varints back to back.
        _output.WriteTag(18u);
        _output.WriteLength(__rewards__packed_size);
        for (int i = 0; i < __rewards.Count; ++i)
        {
          _output.WriteUInt32(__rewards[i]);
        }
        
      }
      if (gradeSpecified)
      {
        // Nested messages are not packed. Each gets its own tag 26 (field 3, type 2) and a length
        // taken from its cached GetSize.
        for (int i = 0; i < __grade.Count; ++i)
        {
          _output.WriteTag(26u);
          _output.WriteLength(__grade[i].GetSize());
          __grade[i].WriteTo(_output);
        }
      }
      
      if (jackpotidSpecified)
      {
        // Tag 32 is field 4 as a varint, and tag 64 below is field 8 likewise. All tags here fit
        // in one byte because the field numbers are under 16.
        _output.WriteTag(32u);
        _output.WriteUInt32(__jackpotid);
      }
      if (retSpecified)
      {
        for (int i = 0; i < __ret.Count; ++i)
        {
          // Tag 42 is field 5, length-delimited, written once per element like grade.
          _output.WriteTag(42u);
          _output.WriteLength(__ret[i].GetSize());
          __ret[i].WriteTo(_output);
        }
      }
      if (isprizeSpecified)
      {
        _output.WriteTag(50u);
        _output.WriteLength(__isprize__packed_size);
        for (int i = 0; i < __isprize.Count; ++i)
        {
          _output.WriteBool(__isprize[i]);
        }
        
      }
      if (active_chestSpecified)
      {
        _output.WriteTag(58u);
        // Tag 58 is field 7, length-delimited. The prefix must equal the byte count of the varints
        // that follow, which is why it comes from CalculateSize.
        _output.WriteLength(__active_chest__packed_size);
        for (int i = 0; i < __active_chest.Count; ++i)
        {
          _output.WriteUInt32(__active_chest[i]);
        }
        
      }
      if (cntSpecified)
      {
        _output.WriteTag(64u);
        _output.WriteUInt32(__cnt);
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
        case 1:
        {
          errorcode = (ErrorCode) _input.ReadEnum();
          break;
        }
        case 2:
        {
          if(wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
          {
            // A length-delimited tag means the packed form, so values are read until the declared
            // byte range ends; otherwise a single unpacked varint is added. Both forms may appear
            // in one stream, and their values are appended in order.
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
              this.rewards.Add(_input.ReadUInt32());
          }
          else
            this.rewards.Add(_input.ReadUInt32());
          break;
        }
        case 3:
        {
          // Each element arrives with its own length prefix, which InternalReadFrom reads before
          // parsing the child's fields.
          BopuJackpotData value = new BopuJackpotData();
          value.InternalReadFrom(_input);
          this.grade.Add(value);
          break;
        }
        case 4:
        {
          jackpotid = _input.ReadUInt32();
          break;
        }
        case 5:
        {
          TreasuresItemBrief value = new TreasuresItemBrief();
          value.InternalReadFrom(_input);
          this.ret.Add(value);
          break;
        }
        case 6:
        {
          // Field 6 accepts packed and unpacked bools, just as field 2 does for unsigned values.
          if(wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
          {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
              this.isprize.Add(_input.ReadBool());
          }
          else
            this.isprize.Add(_input.ReadBool());
          break;
        }
        case 7:
        {
          if(wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
          {
            int length = _input.ReadLength();
            long end = _input.Position + length;
            while (_input.Position < end)
              this.active_chest.Add(_input.ReadUInt32());
          }
          else
            this.active_chest.Add(_input.ReadUInt32());
          break;
        }
        case 8:
        {
          // A repeated occurrence of field 8 overwrites the previous count rather than adding to
          // it.
          cnt = _input.ReadUInt32();
          break;
        }
        default:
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
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __errorcode);
      }
      if (rewardsSpecified)
      {
        int dataSize = 0;
        
        // Reset before summing so a second CalculateSize call does not add to the previous total.
        __rewards__packed_size = 0;
        for (int i = 0; i < __rewards.Count; ++i)
        {
          uint value = __rewards[i];
          __rewards__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(value);
        }
        
        // Example: rewards [1, 300] give 1 + 2 = 3 payload bytes, so the field costs 1 tag byte +
        // 3 + 1 length byte = 5.
        dataSize = 1 + __rewards__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__rewards__packed_size);
        _size += dataSize;
      }
      if (gradeSpecified)
      {
        int dataSize = 0;
        for (int i = 0; i < __grade.Count; ++i)
        {
          BopuJackpotData value = __grade[i];
          // Calling the child's CalculateSize here stores its size, which ComputeLengthSize and
          // the later WriteTo read through GetSize. Each child entry costs 1 tag byte, its length
          // prefix and its body.
          dataSize += 1 + value.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(value.GetSize());
        }
        
        _size += dataSize;
      }
      if (jackpotidSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__jackpotid);
      }
      if (retSpecified)
      {
        int dataSize = 0;
        for (int i = 0; i < __ret.Count; ++i)
        {
          TreasuresItemBrief value = __ret[i];
          dataSize += 1 + value.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(value.GetSize());
        }
        
        _size += dataSize;
      }
      if (isprizeSpecified)
      {
        int dataSize = 0;
        
        __isprize__packed_size = 0;
        for (int i = 0; i < __isprize.Count; ++i)
        {
          bool value = __isprize[i];
          __isprize__packed_size += Onemore.Protobuf.OutputStream.ComputeBoolSize(value);
        }
        
        // Packed bools are summed the same way: payload bytes, one tag byte and the length prefix.
        dataSize = 1 + __isprize__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__isprize__packed_size);
        _size += dataSize;
      }
      if (active_chestSpecified)
      {
        int dataSize = 0;
        
        __active_chest__packed_size = 0;
        for (int i = 0; i < __active_chest.Count; ++i)
        {
          uint value = __active_chest[i];
          __active_chest__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(value);
        }
        
        // Example: active_chest [200] has a two-byte varint payload, so 1 + 2 + 1 = 4 bytes.
        dataSize = 1 + __active_chest__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__active_chest__packed_size);
        _size += dataSize;
      }
      if (cntSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__cnt);
      }
      
      return _size;
    }
    
  }
  
}
