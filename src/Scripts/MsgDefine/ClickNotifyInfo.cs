/*
 * Carries two repeated unsigned lists, type as field 100 and can_clicked as field 101, and
 * converts them to and from the protobuf wire format in packed form. CalculateSize adds up the
 * varint sizes of each list into a per-list packed byte count and caches the total in _size.
 * WriteTo then writes those cached counts as length prefixes, so sizing has to run before writing.
 * Reading goes through ReadOneField, called from either ReadFrom (to end of input) or
 * InternalReadFrom (a length-prefixed embedded copy). It appends to the lists and accepts both
 * packed and one-value-per-tag encodings.
 */
using System.Collections.Generic;
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class click_notify_info : IMessage
    {
        /// <summary>
        /// Backing list for field 100. It has no setter and is never null, so callers fill it
        /// through the getter.
        /// </summary>
        private List<uint> __type = new List<uint>();
        /// <summary>
        /// Byte count of the varint-encoded type values alone, without tag or length prefix. Only
        /// CalculateSize updates it, and WriteTo emits it as the length.
        /// </summary>
        private int __type__packed_size;
        private List<uint> __can_clicked = new List<uint>();
        private int __can_clicked__packed_size;
        private int _size;
        public List<uint> type
        {
            get
            {
                return __type;
            }
        }
        /// <summary>
        /// A list counts as present only when it holds at least one value, so an empty list is left
        /// out of the output entirely.
        /// </summary>
        public bool typeSpecified
        {
            get
            {
                return __type.Count > 0;
            }
        }
        public List<uint> can_clicked
        {
            get
            {
                return __can_clicked;
            }
        }
        public bool can_clickedSpecified
        {
            get
            {
                return __can_clicked.Count > 0;
            }
        }
        public void WriteTo(OutputStream _output)
        {
            // Cached sizes are refreshed here only while _size is zero, such as on a fresh
            // instance. Values added after an earlier CalculateSize are counted only once
            // CalculateSize runs again.
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.typeSpecified)
            {
                // 802 is field 100 with wire type 2 (100 << 3 | 2), the packed length-delimited
                // form. The values follow with no per-item tag.
                _output.WriteTag(802u);
                _output.WriteLength(this.__type__packed_size);
                for (int i = 0; i < this.__type.Count; i++)
                {
                    _output.WriteUInt32(this.__type[i]);
                }
            }
            if (this.can_clickedSpecified)
            {
                // 810 is field 101 shifted left three bits plus wire type 2.
                _output.WriteTag(810u);
                _output.WriteLength(this.__can_clicked__packed_size);
                for (int j = 0; j < this.__can_clicked.Count; j++)
                {
                    _output.WriteUInt32(this.__can_clicked[j]);
                }
            }
        }
        public void ReadFrom(InputStream _input)
        {
            uint tag;
            // A zero tag from ReadTag ends the loop. Every other tag goes to ReadOneField, which
            // also consumes that field's value.
            while ((tag = _input.ReadTag()) != 0u)
            {
                this.ReadOneField(_input, tag);
            }
        }
        internal void InternalReadFrom(InputStream _input)
        {
            // The length prefix bounds the fields read, so reading stops at the end of this
            // embedded message rather than at the end of the stream.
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
                case 100:
                    // A length-delimited field 100 holds a packed run, and values are read until
                    // the position reaches the prefix end. For example, a 4-byte run of 1, 300 and
                    // 5 yields three items.
                    if (tagWireType == WireFormat.WireType.LengthDelimited)
                    {
                        int num = _input.ReadLength();
                        long position = _input.Position + (long)num;
                        while (_input.Position < position)
                        {
                            uint item = _input.ReadUInt32();
                            this.type.Add(item);
                        }
                        return;
                    }
                    {
                        // Any other wire type is taken as one unpacked value, so both encodings
                        // append to the same list in arrival order.
                        uint item2 = _input.ReadUInt32();
                        this.type.Add(item2);
                        return;
                    }
                case 101:
                    if (tagWireType == WireFormat.WireType.LengthDelimited)
                    {
                        int num2 = _input.ReadLength();
                        long position2 = _input.Position + (long)num2;
                        while (_input.Position < position2)
                        {
                            uint item3 = _input.ReadUInt32();
                            this.can_clicked.Add(item3);
                        }
                        return;
                    }
                    {
                        uint item4 = _input.ReadUInt32();
                        this.can_clicked.Add(item4);
                        return;
                    }
                default:
                    // Unknown field numbers are skipped by wire type and not stored, so they are
                    // absent when the message is written again.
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
                int num = 0;
                this.__type__packed_size = 0;
                for (int i = 0; i < this.__type.Count; i++)
                {
                    uint value = this.__type[i];
                    this.__type__packed_size += OutputStream.ComputeUInt32Size(value);
                }
                // Tags 802 and 810 each need two varint bytes, hence the 2. With values 1, 300 and
                // 5 the packed size is 1 + 2 + 1 = 4 and the length prefix is 1 byte, so the field
                // totals 7.
                num = 2 + this.__type__packed_size + OutputStream.ComputeLengthSize(this.__type__packed_size);
                this._size += num;
            }
            if (this.can_clickedSpecified)
            {
                int num2 = 0;
                this.__can_clicked__packed_size = 0;
                for (int j = 0; j < this.__can_clicked.Count; j++)
                {
                    uint value2 = this.__can_clicked[j];
                    this.__can_clicked__packed_size += OutputStream.ComputeUInt32Size(value2);
                }
                num2 = 2 + this.__can_clicked__packed_size + OutputStream.ComputeLengthSize(this.__can_clicked__packed_size);
                this._size += num2;
            }
            return this._size;
        }
    }
}
