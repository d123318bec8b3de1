/*
 * Holds a request of three optional unsigned integers and converts it to and from the protocol
 * buffer wire format. Each setter marks its field present, and only present fields are sized and
 * written, in field order 1 to 3. CalculateSize fills the cached _size that GetSize returns, and
 * WriteTo calls it only while that cache is 0. ReadFrom parses to the end of the stream and
 * InternalReadFrom parses one length-prefixed copy, and both hand every tag to ReadOneField.
 */
namespace TALNEVEX {
public sealed class ShadowCatOperationArg : Onemore.Protobuf.IMessage {
private uint __type;
private bool __typeSpecified;
public uint type {
    get {
        return __type; 
    } 
    // Assigning through the property marks the field present; setting typeSpecified to false later
    // leaves the value out of WriteTo and CalculateSize without clearing it.
    set {
        __type = value;
        __typeSpecified = true;
    }
}
public bool typeSpecified {
    get {
        return __typeSpecified; 
    }
    set {
        __typeSpecified = value;
    }
}
private uint __num;
private bool __numSpecified;
public uint num {
    get {
        return __num; 
    } 
    set {
        __num = value;
        __numSpecified = true;
    }
}
public bool numSpecified {
    get {
        return __numSpecified; 
    }
    set {
        __numSpecified = value;
    }
}
private uint __actid;
private bool __actidSpecified;
public uint actid {
    get {
        return __actid; 
    } 
    set {
        __actid = value;
        __actidSpecified = true;
    }
}
public bool actidSpecified {
    get {
        return __actidSpecified; 
    }
    set {
        __actidSpecified = value;
    }
}
public void WriteTo(Onemore.Protobuf.OutputStream _output) {
    if (_size == 0) CalculateSize();
    if (typeSpecified) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint); 16 and 24 below are
        // fields 2 and 3 built the same way.
        _output.WriteTag(8);
        _output.WriteUInt32(__type);
    }
    if (numSpecified) {
        _output.WriteTag(16);
        _output.WriteUInt32(__num);
    }
    if (actidSpecified) {
        _output.WriteTag(24);
        _output.WriteUInt32(__actid);
    }
}
public void ReadFrom(Onemore.Protobuf.InputStream _input) {
    uint _tag;
    while ((_tag = _input.ReadTag()) != 0) {
        switch (_tag) {
            default: ReadOneField(_input, _tag); break;
        }
    }
}
internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
    // The length prefix is read first and parsing stops once Position reaches start plus that
    // length, so bytes after this embedded message are left for the enclosing reader.
    int _length = _input.ReadLength();
    long _limit = _input.Position + _length;
    while (_input.Position < _limit) {
        uint _tag = _input.ReadTag();
            switch (_tag) {
                default: ReadOneField(_input, _tag); break;
        }
    }
}
private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
    Onemore.Protobuf.WireFormat.WireType _wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
    switch (Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag)) {
        case 1: 
        {
            type = _input.ReadUInt32();
            break;
        }
        case 2: 
        {
            num = _input.ReadUInt32();
            break;
        }
        case 3: 
        {
            actid = _input.ReadUInt32();
            break;
        }
        default:
        _input.SkipField(_wire);
        break;
    }
}
public int GetSize() { return _size; }
public int CalculateSize() {
    _size = 0;
    if (typeSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
    }
    if (numSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__num);
    }
    if (actidSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__actid);
    }
    return _size;
}
private int _size;
}
}
