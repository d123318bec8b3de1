/*
 * Request with no fields, encoding to zero bytes. Reading walks past every incoming field without
 * storing anything. Sizing always yields 0, so WriteTo calls CalculateSize on each use and then
 * emits nothing.
 */
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class GetNewDragonTopInfoArg : IMessage
    {
        private int _size;
        public void WriteTo(OutputStream _output)
        {
            if (_size == 0)
            {
                this.CalculateSize();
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
            // Skipping by wire type consumes the value, so the next tag is read from the right
            // position.
            _input.SkipField(tagWireType);
        }
        public int GetSize()
        {
            return this._size;
        }
        public int CalculateSize()
        {
            this._size = 0;
            return this._size;
        }
    }
}
