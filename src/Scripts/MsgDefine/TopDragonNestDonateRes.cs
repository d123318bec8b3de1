/*
 * Reply with an optional ErrorCode ret (field 1) and two repeated embedded-message lists:
 * TopDragonNestInfo entries as field 2 and UnitAppearance entries as field 3. Each list element
 * travels as its own tagged, length-prefixed record, is read into a new object and is appended in
 * stream order. Each list is present only when non-empty. CalculateSize must size every element
 * before WriteTo, so the elements' cached sizes are ready for the length prefixes. WriteTo
 * triggers that sizing itself only when _size is still zero.
 */
using System.Collections.Generic;
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class TopDragonNestDonateRes : IMessage
    {
        private ErrorCode __ret;
        private bool __retSpecified;
        /// <summary>
        /// Both lists are created up front and have no setter, so they are filled in place and
        /// never null.
        /// </summary>
        private List<TopDragonNestInfo> __data = new List<TopDragonNestInfo>();
        private List<UnitAppearance> __infos = new List<UnitAppearance>();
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
        /// Clearing this omits ret while keeping its value.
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
        public List<TopDragonNestInfo> data
        {
            get
            {
                return __data;
            }
        }
        public bool dataSpecified
        {
            get
            {
                return __data.Count > 0;
            }
        }
        public List<UnitAppearance> infos
        {
            get
            {
                return __infos;
            }
        }
        public bool infosSpecified
        {
            get
            {
                return __infos.Count > 0;
            }
        }
        public void WriteTo(OutputStream _output)
        {
            // Sizing runs here only when _size is zero. Otherwise the element sizes from the last
            // CalculateSize are used for the prefixes below.
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.retSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteEnum((int)this.__ret);
            }
            if (this.dataSpecified)
            {
                for (int i = 0; i < this.__data.Count; i++)
                {
                    // Tag 18 is field 2 with wire type 2, repeated before each element.
                    _output.WriteTag(18u);
                    _output.WriteLength(this.__data[i].GetSize());
                    this.__data[i].WriteTo(_output);
                }
            }
            if (this.infosSpecified)
            {
                for (int j = 0; j < this.__infos.Count; j++)
                {
                    // Tag 26 is field 3 with wire type 2, one per appearance entry.
                    _output.WriteTag(26u);
                    _output.WriteLength(this.__infos[j].GetSize());
                    this.__infos[j].WriteTo(_output);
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
                        // A fresh object is made per occurrence, so repeated field 2 entries
                        // become separate list items.
                        TopDragonNestInfo topDragonNestInfo = new TopDragonNestInfo();
                        topDragonNestInfo.InternalReadFrom(_input);
                        this.data.Add(topDragonNestInfo);
                        return;
                    }
                case 3:
                    {
                        UnitAppearance unitAppearance = new UnitAppearance();
                        unitAppearance.InternalReadFrom(_input);
                        this.infos.Add(unitAppearance);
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
            if (this.dataSpecified)
            {
                int num = 0;
                for (int i = 0; i < this.__data.Count; i++)
                {
                    TopDragonNestInfo topDragonNestInfo = this.__data[i];
                    // Sizing each element here caches the value GetSize returns at write time. An
                    // element of 5 bytes adds 1 + 5 + 1 = 7.
                    num += 1 + topDragonNestInfo.CalculateSize() + OutputStream.ComputeLengthSize(topDragonNestInfo.GetSize());
                }
                this._size += num;
            }
            if (this.infosSpecified)
            {
                int num2 = 0;
                for (int j = 0; j < this.__infos.Count; j++)
                {
                    UnitAppearance unitAppearance = this.__infos[j];
                    // Appearances cost the same per element: tag byte, body and length prefix. For
                    // example, 300 bytes costs 1 + 300 + 2 = 303.
                    num2 += 1 + unitAppearance.CalculateSize() + OutputStream.ComputeLengthSize(unitAppearance.GetSize());
                }
                this._size += num2;
            }
            return this._size;
        }
    }
}
