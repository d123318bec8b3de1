/*
 * Packs an optional string roelname into field 1 and an optional unsigned count into field 2 of a
 * protobuf message, and restores them when reading. count is present after any assignment,
 * including 0. roelname is present whenever it is non-null, so an empty name is still sent.
 */
namespace TALNEVEX
{
  public sealed class ReveiveCraneUseLua : Onemore.Protobuf.IMessage
  {
    
    private string __roelname;
    private uint __count;
    private bool __countSpecified;
    private int _size = 0;
    public string roelname
    {
      get { return __roelname ?? ""; }
      set { __roelname = value; }
    }
    public bool roelnameSpecified
    {
      get { return __roelname != null; }
    }
    public uint count
    {
      get { return __count; }
      set
      {
        __count = value;
        __countSpecified = true;
      }
    }
    public bool countSpecified
    {
      get { return __countSpecified; }
      set { __countSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      // Sizing happens here only when the cached size is zero. A later change to roelname or count
      // leaves GetSize stale until CalculateSize runs again.
      if (_size == 0)
        CalculateSize();
      
      if (roelnameSpecified)
      {
        _output.WriteTag(10u);
        _output.WriteString(__roelname);
      }
      if (countSpecified)
      {
        _output.WriteTag(16u);
        _output.WriteUInt32(__count);
      }
      
    }
    
    public void ReadFrom(Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      // Tags are consumed until ReadTag returns 0, and every nonzero tag is dispatched to
      // ReadOneField.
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
          roelname = _input.ReadString();
          break;
        }
        case 2:
        {
          count = _input.ReadUInt32();
          break;
        }
        default:
          // Fields other than 1 and 2 are skipped according to their wire type and not kept.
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
      if (roelnameSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__roelname);
      }
      if (countSpecified)
      {
        // Example: count 1000 is a two-byte varint, so this adds 1 + 2 = 3.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__count);
      }
      
      return _size;
    }
    
  }
  
}
