/*
 * Reply holding a single optional ErrorCode as field 1, written as tag 8 followed by a varint. The
 * error setter marks the field present, and CalculateSize caches its byte count in _size.
 * ReadOneField decodes only field 1 and skips any other field by its wire type.
 */
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class DragonSoulSkillRes : IMessage
    {
        private ErrorCode __error;
        private bool __errorSpecified;
        private int _size;
        public ErrorCode error
        {
            get
            {
                return this.__error;
            }
            set
            {
                this.__error = value;
                this.__errorSpecified = true;
            }
        }
        /// <summary>
        /// Clearing this flag drops the error from output even if a value was assigned.
        /// </summary>
        public bool errorSpecified
        {
            get
            {
                return this.__errorSpecified;
            }
            set
            {
                this.__errorSpecified = value;
            }
        }
        public void WriteTo(OutputStream _output)
        {
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.errorSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteEnum((int)this.__error);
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
            int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
            // Only field 1 is decoded, read as an enum whatever the tag's wire type. Repeated
            // occurrences leave the last value.
            if (tagFieldNumber == 1)
            {
                this.error = (ErrorCode)_input.ReadEnum();
                return;
            }
            _input.SkipField(tagWireType);
        }
        public int GetSize()
        {
            return this._size;
        }
        public int CalculateSize()
        {
            this._size = 0;
            if (this.errorSpecified)
            {
                // An unset error gives a size of 0, so WriteTo calls CalculateSize again on every
                // write.
                this._size += 1 + OutputStream.ComputeEnumSize((int)this.__error);
            }
            return this._size;
        }
    }
}
