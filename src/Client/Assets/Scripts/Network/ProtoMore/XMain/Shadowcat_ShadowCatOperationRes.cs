/*
 * Carries a response with an error code and a list of unsigned integers, and converts it to and
 * from the protocol buffer wire format. The list is written packed, as one length-delimited field,
 * but is read in either packed or one-value-per-tag form. CalculateSize stores both the total
 * _size and the packed list length that WriteTo later emits. WriteTo calls it only while _size is
 * 0, so after the list changes CalculateSize has to run again before writing.
 */
namespace TALNEVEX {
public sealed class ShadowCatOperationRes : Onemore.Protobuf.IMessage {
private ErrorCode __errorcode;
private bool __errorcodeSpecified;
public ErrorCode errorcode {
    get {
        return __errorcode; 
    } 
    set {
        __errorcode = value;
        __errorcodeSpecified = true;
    }
}
public bool errorcodeSpecified {
    get {
        return __errorcodeSpecified; 
    }
    set {
        __errorcodeSpecified = value;
    }
}
private System.Collections.Generic.List<uint> __treasures = new System.Collections.Generic.List<uint>();
public System.Collections.Generic.List<uint> treasures {
    get {
        return __treasures; 
    } 
}
public bool treasuresSpecified {
    get {
        return __treasures.Count > 0; 
    }
}
public void WriteTo(Onemore.Protobuf.OutputStream _output) {
    if (_size == 0) CalculateSize();
    if (errorcodeSpecified) {
        _output.WriteTag(8);
        _output.WriteEnum((int)__errorcode);
    }
    if (treasuresSpecified) {
        // Tag 18 is field 2 with wire type 2 (length-delimited); the length written is the packed
        // size left by the last CalculateSize, not a fresh count.
        _output.WriteTag(18);
        _output.WriteLength(__treasures__packed_size);
        for (int i = 0; i < __treasures.Count; i++) {
            _output.WriteUInt32(__treasures[i]);
        }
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
    int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
    switch (field) {
        case 1: 
        {
            errorcode = (ErrorCode)_input.ReadEnum();
            break;
        }
        case 2: 
        {
            // A packed run is read value by value until Position reaches the end its length marks;
            // any other wire type is taken as one varint. Values are appended, so reading into a
            // used instance extends the list.
            if (_wire == Onemore.Protobuf.WireFormat.WireType.LengthDelimited) {
                long _limit = _input.ReadLength();
                _limit += _input.Position;
                while (_input.Position < _limit) {
                    uint vv = _input.ReadUInt32();
                    treasures.Add(vv);
                }
                break;
            }
            uint val = _input.ReadUInt32();
            treasures.Add(val);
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
    if (errorcodeSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
    }
    if (treasuresSpecified) {
        int _head = 0;
        __treasures__packed_size = 0;
        for (int i = 0; i < __treasures.Count; i++) {
            uint _element = __treasures[i];
            __treasures__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(_element);
        }
        // For treasures [1, 300] the values take 1 and 2 bytes, so the packed size is 3; adding 1
        // tag byte and 1 length byte makes the field cost 5.
        _head = 1 + __treasures__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__treasures__packed_size);
        _size += _head;
    }
    return _size;
}
private int _size;
private int __treasures__packed_size;
}
}
