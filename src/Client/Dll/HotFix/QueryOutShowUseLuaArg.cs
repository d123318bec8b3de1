/*
 * Encodes a request with an optional string roleid as field 1 and an optional unsigned ranktype as
 * field 2 in protobuf wire format. The string's presence is tracked by whether it is null, and the
 * number's by a flag that its setter raises. WriteTo, CalculateSize and ReadOneField all follow
 * those two presence tests.
 */
namespace TALNEVEX
{
  public sealed class QueryOutShowUseLuaArg : Onemore.Protobuf.IMessage
  {
    
    private string __roleid;
    private uint __ranktype;
    private bool __ranktypeSpecified;
    private int _size = 0;
    public string roleid
    {
      // A null value reads back as an empty string but counts as absent. Assigning an empty string
      // makes the field present, and it is written with zero length.
      get { return __roleid ?? ""; }
      set { __roleid = value; }
    }
    public bool roleidSpecified
    {
      get { return __roleid != null; }
    }
    public uint ranktype
    {
      get { return __ranktype; }
      set
      {
        __ranktype = value;
        __ranktypeSpecified = true;
      }
    }
    public bool ranktypeSpecified
    {
      get { return __ranktypeSpecified; }
      set { __ranktypeSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0)
        CalculateSize();
      
      if (roleidSpecified)
      {
        // Tag 10 is field 1 with wire type 2 (length-delimited), the form used for strings.
        _output.WriteTag(10u);
        _output.WriteString(__roleid);
      }
      if (ranktypeSpecified)
      {
        // Tag 16 is field 2 with varint wire type 0.
        _output.WriteTag(16u);
        _output.WriteUInt32(__ranktype);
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
          roleid = _input.ReadString();
          break;
        }
        case 2:
        {
          ranktype = _input.ReadUInt32();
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
      if (roleidSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__roleid);
      }
      if (ranktypeSpecified)
      {
        // Example: ranktype 3 costs 1 tag byte plus 1 varint byte, so 2.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__ranktype);
      }
      
      return _size;
    }
    
  }
  
}
