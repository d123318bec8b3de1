/*
 * Holds one optional unsigned request number and converts it to and from the protobuf wire format
 * through the Onemore.Protobuf streams. Setting the value marks it present. WriteTo emits it under
 * field 100 only when present. ReadFrom or InternalReadFrom loop over tags and hand each one to
 * ReadOneField. CalculateSize caches the encoded length that GetSize later returns.
 */
namespace TALNEVEX
{
  public sealed class AYiXiaRequestArg : Onemore.Protobuf.IMessage
  {
    
    private uint __request;
    private bool __requestSpecified;
    private int _size = 0;
    public uint request
    {
      get { return __request; }
      set
      {
        __request = value;
        __requestSpecified = true;
      }
    }
    public bool requestSpecified
    {
      get { return __requestSpecified; }
      set { __requestSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0)
        CalculateSize();
      
      if (requestSpecified)
      {
        // Tag 800 is field 100 shifted left three bits, with wire type 0 (varint). Because 800 is
        // over 127, the tag itself encodes in two bytes.
        _output.WriteTag(800u);
        _output.WriteUInt32(__request);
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
        case 100:
        {
          request = _input.ReadUInt32();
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
      if (requestSpecified)
      {
        // This adds two tag bytes plus the varint length. For example, request 300 needs two value
        // bytes, giving 4.
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__request);
      }
      
      return _size;
    }
    
  }
  
}
