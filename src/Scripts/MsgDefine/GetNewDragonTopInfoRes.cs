/*
 * Reply with an optional ErrorCode ret as field 1 and a repeated list of embedded
 * NewDragonInfo2Client messages as field 2. Unlike a packed scalar list, each element is written
 * with its own tag and length prefix. Each element is read into a fresh object and appended in
 * stream order. CalculateSize sizes every element so its cached size is ready for the prefix
 * WriteTo emits. The list counts as present only when non-empty.
 */
using System.Collections.Generic;
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class GetNewDragonTopInfoRes : IMessage
    {
        private ErrorCode __ret;
        private bool __retSpecified;
        /// <summary>
        /// Exposed only through a getter, so callers fill it in place; it is never null.
        /// </summary>
        private List<NewDragonInfo2Client> __dragoninfo = new List<NewDragonInfo2Client>();
        private int _size;
        public ErrorCode ret
        {
            get
            {
                return this.__ret;
            }
            set
            {
                this.__ret = value;
                this.__retSpecified = true;
            }
        }
        /// <summary>
        /// Clearing this drops ret from output while its value stays.
        /// </summary>
        public bool retSpecified
        {
            get
            {
                return this.__retSpecified;
            }
            set
            {
                this.__retSpecified = value;
            }
        }
        public List<NewDragonInfo2Client> dragoninfo
        {
            get
            {
                return __dragoninfo;
            }
        }
        public bool dragoninfoSpecified
        {
            get
            {
                return __dragoninfo.Count > 0;
            }
        }
        public void WriteTo(OutputStream _output)
        {
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.retSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteEnum((int)this.__ret);
            }
            if (this.dragoninfoSpecified)
            {
                // Elements are not packed: each gets tag 18 (field 2, wire type 2) and its own
                // length, taken from the size cached when CalculateSize ran.
                for (int i = 0; i < this.__dragoninfo.Count; i++)
                {
                    _output.WriteTag(18u);
                    _output.WriteLength(this.__dragoninfo[i].GetSize());
                    this.__dragoninfo[i].WriteTo(_output);
                }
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
            switch (tagFieldNumber)
            {
                case 1:
                    this.ret = (ErrorCode)_input.ReadEnum();
                    return;
                case 2:
                    {
                        // Every field 2 occurrence creates a new element, so repeats accumulate
                        // rather than merge.
                        NewDragonInfo2Client newDragonInfo2Client = new NewDragonInfo2Client();
                        newDragonInfo2Client.InternalReadFrom(_input);
                        this.dragoninfo.Add(newDragonInfo2Client);
                        return;
                    }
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
            if (this.retSpecified)
            {
                this._size += 1 + OutputStream.ComputeEnumSize((int)this.__ret);
            }
            if (this.dragoninfoSpecified)
            {
                int num = 0;
                for (int i = 0; i < this.__dragoninfo.Count; i++)
                {
                    NewDragonInfo2Client newDragonInfo2Client = this.__dragoninfo[i];
                    // Each element costs 1 tag byte + body + length-prefix size. Two elements of
                    // 10 and 200 bytes give 12 + 203 = 215.
                    num += 1 + newDragonInfo2Client.CalculateSize() + OutputStream.ComputeLengthSize(newDragonInfo2Client.GetSize());
                }
                this._size += num;
            }
            return this._size;
        }
    }
}
