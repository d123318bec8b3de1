/*
 * Represents a message with no fields: WriteTo emits nothing, CalculateSize always yields 0, and
 * reading consumes and discards every field it meets.
 */
namespace TALNEVEX
{
  public sealed class BattlePassInfoArg : Onemore.Protobuf.IMessage
  {
    
    private int _size = 0;
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      // Since CalculateSize always leaves _size at zero, this check passes on every call and the
      // size is recomputed each time.
      if (_size == 0)
        CalculateSize();
      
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
        // Every field number falls here, so any incoming data is skipped by its wire type.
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
      return _size;
    }
    
  }
  
}
