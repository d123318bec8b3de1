/*
 * Holds a reply with three optional fields, an unsigned pro (field 1), a string guildname (field
 * 2) and an unsigned rank (field 3), and moves them through protobuf streams. Numeric presence
 * comes from Specified flags raised by the setters, and string presence from a non-null value. The
 * same tests gate both writing and sizing, so a field left out of one is left out of the other.
 */
namespace TALNEVEX
{
  public sealed class QueryOutShowUseLuaRes : Onemore.Protobuf.IMessage
  {
    
    private uint __pro;
    private bool __proSpecified;
    private string __guildname;
    private uint __rank;
    private bool __rankSpecified;
    private int _size = 0;
    public uint pro
    {
      get { return __pro; }
      set
      {
        __pro = value;
        __proSpecified = true;
      }
    }
    public bool proSpecified
    {
      get { return __proSpecified; }
      // Setting this to false omits pro from output while keeping its stored value.
      set { __proSpecified = value; }
    }
    public string guildname
    {
      get { return __guildname ?? ""; }
      // Assigning null removes guildname from output, and the getter then returns an empty string.
      set { __guildname = value; }
    }
    public bool guildnameSpecified
    {
      get { return __guildname != null; }
    }
    public uint rank
    {
      get { return __rank; }
      set
      {
        __rank = value;
        __rankSpecified = true;
      }
    }
    public bool rankSpecified
    {
      get { return __rankSpecified; }
      set { __rankSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0)
        CalculateSize();
      
      if (proSpecified)
      {
        // Tags 8, 18 and 24 are field numbers 1, 2 and 3 shifted left three bits, combined with
        // wire types 0, 2 and 0.
        _output.WriteTag(8u);
        _output.WriteUInt32(__pro);
      }
      if (guildnameSpecified)
      {
        _output.WriteTag(18u);
        _output.WriteString(__guildname);
      }
      if (rankSpecified)
      {
        _output.WriteTag(24u);
        _output.WriteUInt32(__rank);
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
      // Bounded read for an embedded copy: only the bytes covered by the length prefix are parsed.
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
          pro = _input.ReadUInt32();
          break;
        }
        case 2:
        {
          // A later occurrence of field 2 replaces the earlier name.
          guildname = _input.ReadString();
          break;
        }
        case 3:
        {
          rank = _input.ReadUInt32();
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
      if (proSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__pro);
      }
      if (guildnameSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__guildname);
      }
      if (rankSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__rank);
      }
      
      return _size;
    }
    
  }
  
}
