/*
 * Carries a single optional ErrorCode as protobuf field 1. It is written as a varint of its
 * integer value and read back by casting the decoded integer to ErrorCode.
 */
namespace TALNEVEX
{
  public sealed class SendCraneUseLuaRes : Onemore.Protobuf.IMessage
  {
    
    private ErrorCode __err;
    private bool __errSpecified;
    private int _size = 0;
    public ErrorCode err
    {
      get { return __err; }
      set
      {
        __err = value;
        __errSpecified = true;
      }
    }
    /// <summary>
    /// Presence is independent of the value: after err is set to any code, including the enum's
    /// zero value, it is still written unless this flag is cleared.
    /// </summary>
    public bool errSpecified
    {
      get { return __errSpecified; }
      set { __errSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0)
        CalculateSize();
      
      if (errSpecified)
      {
        // Tag 8 is field 1 with varint wire type 0.
        _output.WriteTag(8u);
        _output.WriteEnum((int) __err);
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
          // A C# enum cast does not check membership, so an integer outside ErrorCode's declared
          // values is stored as is.
          err = (ErrorCode) _input.ReadEnum();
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
      if (errSpecified)
      {
        // One tag byte plus the varint size of the code's integer value.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int) __err);
      }
      
      return _size;
    }
    
  }
  
}
