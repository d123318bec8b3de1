/*
 * Defines one message that carries a 64-bit item identifier as field 1 and a 32-bit type value as
 * field 2, each written only when its specified flag is set. WriteTo relies on the size cached by
 * CalculateSize, ReadFrom parses a whole stream up to a zero tag, and InternalReadFrom parses a
 * length-prefixed nested copy.
 */
namespace TALNEVEX
{
  /// <summary>
  /// 道具继承输入参数
  /// </summary>
  public sealed class ItemInheritArg : global::Onemore.Protobuf.IMessage
  {
    private ulong __itemUID;
    public ulong itemUID
    {
      get { return __itemUID; }
      set
      {
        __itemUID = value;
        __itemUIDSpecified = true;
      }
    }
    private bool __itemUIDSpecified;
    public bool itemUIDSpecified
    {
      get { return __itemUIDSpecified; }
      set { __itemUIDSpecified = value; }
    }

    private uint __inheritType;
    public uint inheritType
    {
      get { return __inheritType; }
      set
      {
        __inheritType = value;
        __inheritTypeSpecified = true;
      }
    }
    private bool __inheritTypeSpecified;
    public bool inheritTypeSpecified
    {
      get { return __inheritTypeSpecified; }
      set { __inheritTypeSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0) { CalculateSize(); }
      if (itemUIDSpecified)
      {
        _output.WriteTag(8);

        // Written as an unsigned varint after tag 8 (field 1, wire type 0), so large UIDs take up
        // to ten bytes.
        _output.WriteUInt64(itemUID);
      }
      if (inheritTypeSpecified)
      {
        _output.WriteTag(16);

        _output.WriteUInt32(inheritType);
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
            // Reading goes through the setter, which flags itemUID, so a parsed zero is still
            // written back.
            this.itemUID = _input.ReadUInt64();
            break;
          }
        case 2:
          {
            this.inheritType = _input.ReadUInt32();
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

      if (itemUIDSpecified)
      {
        // E.g. itemUID 1 costs 1 + 1 = 2 bytes, while any value of 2^63 or more needs 1 + 10 = 11.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(itemUID);
      }
      if (inheritTypeSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(inheritType);
      }

      return _size;
    }
  }
}
