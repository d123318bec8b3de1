/*
 * Holds an optional DragonSoulOperation enum (field 1) and an optional int id (field 2),
 * serialized as protobuf varints. Each value has a companion Specified flag that the value setter
 * raises. WriteTo and CalculateSize emit a field only when its flag is set. ReadOneField sets
 * fields through the same setters, so decoded fields come back marked present. CalculateSize
 * caches the byte total in _size, which GetSize returns without recomputing.
 */
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class DragonSoulOperatorArg : IMessage
    {
        private DragonSoulOperation __op;
        private bool __opSpecified;
        private int __id;
        private bool __idSpecified;
        private int _size;
        public DragonSoulOperation op
        {
            get
            {
                return this.__op;
            }
            set
            {
                this.__op = value;
                this.__opSpecified = true;
            }
        }
        /// <summary>
        /// Setting this false omits op from output while keeping the stored value. An op of zero is
        /// still written when the flag is true.
        /// </summary>
        public bool opSpecified
        {
            get
            {
                return this.__opSpecified;
            }
            set
            {
                this.__opSpecified = value;
            }
        }
        public int id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
                this.__idSpecified = true;
            }
        }
        public bool idSpecified
        {
            get
            {
                return this.__idSpecified;
            }
            set
            {
                this.__idSpecified = value;
            }
        }
        public void WriteTo(OutputStream _output)
        {
            // With nothing specified CalculateSize yields zero, so an empty message recomputes on
            // every write and emits no bytes.
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.opSpecified)
            {
                // 8 is field 1 with wire type 0 (1 << 3 | 0). The 16 below is field 2 with the
                // same wire type.
                _output.WriteTag(8u);
                _output.WriteEnum((int)this.__op);
            }
            if (this.idSpecified)
            {
                _output.WriteTag(16u);
                _output.WriteInt32(this.__id);
            }
        }
        public void ReadFrom(InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0u)
            {
                this.ReadOneField(_input, tag);
            }
        }
        internal void InternalReadFrom(InputStream _input)
        {
            int num = _input.ReadLength();
            long position = _input.Position + (long)num;
            while (_input.Position < position)
            {
                uint tag = _input.ReadTag();
                this.ReadOneField(_input, tag);
            }
        }
        private void ReadOneField(InputStream _input, uint _tag)
        {
            WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
            switch (WireFormat.GetTagFieldNumber(_tag))
            {
                case 1:
                    // Reading the same field twice keeps the last value, since the setter
                    // overwrites. An enum number with no named member is stored as cast.
                    this.op = (DragonSoulOperation)_input.ReadEnum();
                    return;
                case 2:
                    this.id = _input.ReadInt32();
                    return;
                default:
                    _input.SkipField(tagWireType);
                    return;
            }
        }
        public int GetSize()
        {
            return this._size;
        }
        public int CalculateSize()
        {
            this._size = 0;
            if (this.opSpecified)
            {
                // Each tag fits in one byte, hence the 1. For example, id = 300 is a two-byte
                // varint, so that field adds 3.
                this._size += 1 + OutputStream.ComputeEnumSize((int)this.__op);
            }
            if (this.idSpecified)
            {
                this._size += 1 + OutputStream.ComputeInt32Size(this.__id);
            }
            return this._size;
        }
    }
}
