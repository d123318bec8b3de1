/*
 * Request carrying an optional OutLookStateType enum as field 1 and an optional int id as field 2,
 * encoded as protobuf varints. Assigning either value also marks it present, and only present
 * fields are sized and written. The Specified setters can withdraw a field without clearing its
 * value. ReadOneField routes decoded values through those setters. GetSize reports zero until
 * CalculateSize has run.
 */
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class DragonSoulSkillArg : IMessage
    {
        private OutLookStateType __type;
        private bool __typeSpecified;
        private int __id;
        private bool __idSpecified;
        private int _size;
        public OutLookStateType type
        {
            get
            {
                return this.__type;
            }
            set
            {
                this.__type = value;
                this.__typeSpecified = true;
            }
        }
        /// <summary>
        /// Can be set false to drop type from the output while the stored enum value stays.
        /// </summary>
        public bool typeSpecified
        {
            get
            {
                return this.__typeSpecified;
            }
            set
            {
                this.__typeSpecified = value;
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
            // Sizes are computed here only when _size is zero. The bytes written for these scalar
            // fields don't depend on the cache.
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.typeSpecified)
            {
                // Tag 8 is field 1 with wire type 0, and tag 16 below is field 2 with wire type 0.
                _output.WriteTag(8u);
                _output.WriteEnum((int)this.__type);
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
                    // Each occurrence overwrites type, so the last one in the stream wins. Field
                    // numbers other than 1 and 2 are skipped.
                    this.type = (OutLookStateType)_input.ReadEnum();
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
            if (this.typeSpecified)
            {
                // One tag byte plus the varint size of the enum's integer value. A type of 0 still
                // counts 2 bytes when specified.
                this._size += 1 + OutputStream.ComputeEnumSize((int)this.__type);
            }
            if (this.idSpecified)
            {
                this._size += 1 + OutputStream.ComputeInt32Size(this.__id);
            }
            return this._size;
        }
    }
}
