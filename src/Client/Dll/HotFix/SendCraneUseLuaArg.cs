/*
 * Serializes a request with an optional string roleid and two optional unsigned values, itemcount
 * and itemid, as protobuf fields 1, 2 and 3. Setters raise presence flags for the numbers, and the
 * string is present when non-null. WriteTo and CalculateSize emit and count only present fields,
 * in field-number order. ReadFrom parses a whole stream and InternalReadFrom a length-prefixed
 * embedded copy, both through ReadOneField.
 */
namespace TALNEVEX
{
  public sealed class SendCraneUseLuaArg : Onemore.Protobuf.IMessage
  {
    
    private string __roleid;
    private uint __itemcount;
    private bool __itemcountSpecified;
    private uint __itemid;
    private bool __itemidSpecified;
    private int _size = 0;
    public string roleid
    {
      get { return __roleid ?? ""; }
      set { __roleid = value; }
    }
    public bool roleidSpecified
    {
      get { return __roleid != null; }
    }
    public uint itemcount
    {
      get { return __itemcount; }
      set
      {
        __itemcount = value;
        __itemcountSpecified = true;
      }
    }
    /// <summary>
    /// Clearing itemcountSpecified hides the value from WriteTo and CalculateSize but does not zero
    /// itemcount.
    /// </summary>
    public bool itemcountSpecified
    {
      get { return __itemcountSpecified; }
      set { __itemcountSpecified = value; }
    }
    public uint itemid
    {
      get { return __itemid; }
      set
      {
        __itemid = value;
        __itemidSpecified = true;
      }
    }
    public bool itemidSpecified
    {
      get { return __itemidSpecified; }
      set { __itemidSpecified = value; }
    }
    public void WriteTo(Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0)
        CalculateSize();
      
      if (roleidSpecified)
      {
        // Tag 10 marks field 1 as length-delimited, and tags 16 and 24 mark fields 2 and 3 as
        // varints.
        _output.WriteTag(10u);
        _output.WriteString(__roleid);
      }
      if (itemcountSpecified)
      {
        _output.WriteTag(16u);
        _output.WriteUInt32(__itemcount);
      }
      if (itemidSpecified)
      {
        _output.WriteTag(24u);
        _output.WriteUInt32(__itemid);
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
      // End is computed once from the prefix. The loop relies on each ReadOneField call advancing
      // Position, including SkipField for unknown fields.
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
          itemcount = _input.ReadUInt32();
          break;
        }
        case 3:
        {
          // Each numeric field keeps only its last value if it appears more than once.
          itemid = _input.ReadUInt32();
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
      // Resetting first makes repeated calls return the same total for unchanged fields instead of
      // accumulating.
      _size = 0;
      if (roleidSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__roleid);
      }
      if (itemcountSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemcount);
      }
      if (itemidSpecified)
      {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemid);
      }
      
      return _size;
    }
    
  }
  
}
