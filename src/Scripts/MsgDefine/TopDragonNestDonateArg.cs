/*
 * Request of five optional scalars, all varint-encoded: int type and op as fields 1 and 2,
 * unsigned entercnt and guild_entercnt as fields 3 and 4, and bool canenter as field 5. Every
 * value setter also raises the matching Specified flag. The flags alone decide which fields
 * CalculateSize counts and WriteTo emits, in field-number order. ReadOneField decodes through the
 * same setters, so anything read is marked present and written back on re-serialization. Unknown
 * fields are skipped and not kept.
 */
using Onemore.Protobuf;
namespace TALNEVEX
{
    public sealed class TopDragonNestDonateArg : IMessage
    {
        private int __type;
        private bool __typeSpecified;
        private int __op;
        private bool __opSpecified;
        private uint __entercnt;
        private bool __entercntSpecified;
        private uint __guild_entercnt;
        private bool __guild_entercntSpecified;
        private bool __canenter;
        private bool __canenterSpecified;
        private int _size;
        public int type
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
        /// Flags start false, so a fresh message writes nothing. Setting a flag false later hides a
        /// value without resetting it.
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
        public int op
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
        public uint entercnt
        {
            get
            {
                return this.__entercnt;
            }
            set
            {
                this.__entercnt = value;
                this.__entercntSpecified = true;
            }
        }
        public bool entercntSpecified
        {
            get
            {
                return this.__entercntSpecified;
            }
            set
            {
                this.__entercntSpecified = value;
            }
        }
        public uint guild_entercnt
        {
            get
            {
                return this.__guild_entercnt;
            }
            set
            {
                this.__guild_entercnt = value;
                this.__guild_entercntSpecified = true;
            }
        }
        public bool guild_entercntSpecified
        {
            get
            {
                return this.__guild_entercntSpecified;
            }
            set
            {
                this.__guild_entercntSpecified = value;
            }
        }
        public bool canenter
        {
            get
            {
                return this.__canenter;
            }
            // Assigning false still marks canenter present, so an explicit false is sent rather
            // than omitted.
            set
            {
                this.__canenter = value;
                this.__canenterSpecified = true;
            }
        }
        public bool canenterSpecified
        {
            get
            {
                return this.__canenterSpecified;
            }
            set
            {
                this.__canenterSpecified = value;
            }
        }
        public void WriteTo(OutputStream _output)
        {
            // None of these fields use the cached size when writing, so this call only prepares
            // the value GetSize returns.
            if (_size == 0)
            {
                this.CalculateSize();
            }
            if (this.typeSpecified)
            {
                // Tags are the field number << 3 with wire type 0: 8, 16, 24, 32 and 40 for fields
                // 1 to 5.
                _output.WriteTag(8u);
                _output.WriteInt32(this.__type);
            }
            if (this.opSpecified)
            {
                _output.WriteTag(16u);
                _output.WriteInt32(this.__op);
            }
            if (this.entercntSpecified)
            {
                _output.WriteTag(24u);
                // entercnt is written as an unsigned varint, so a value of 200 takes two bytes.
                _output.WriteUInt32(this.__entercnt);
            }
            if (this.guild_entercntSpecified)
            {
                _output.WriteTag(32u);
                _output.WriteUInt32(this.__guild_entercnt);
            }
            if (this.canenterSpecified)
            {
                _output.WriteTag(40u);
                _output.WriteBool(this.__canenter);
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
                    // Fields are matched by number alone and read as varints. A repeat of the same
                    // number overwrites the earlier value.
                    this.type = _input.ReadInt32();
                    return;
                case 2:
                    this.op = _input.ReadInt32();
                    return;
                case 3:
                    this.entercnt = _input.ReadUInt32();
                    return;
                case 4:
                    this.guild_entercnt = _input.ReadUInt32();
                    return;
                case 5:
                    this.canenter = _input.ReadBool();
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
            // Starting from 0, each present field adds one tag byte plus its value size. With type
            // = 1, op = 2 and canenter = true the total is 2 + 2 + 2 = 6.
            this._size = 0;
            if (this.typeSpecified)
            {
                this._size += 1 + OutputStream.ComputeInt32Size(this.__type);
            }
            if (this.opSpecified)
            {
                this._size += 1 + OutputStream.ComputeInt32Size(this.__op);
            }
            if (this.entercntSpecified)
            {
                // For entercnt = 200 the varint needs two bytes, so this adds 3.
                this._size += 1 + OutputStream.ComputeUInt32Size(this.__entercnt);
            }
            if (this.guild_entercntSpecified)
            {
                this._size += 1 + OutputStream.ComputeUInt32Size(this.__guild_entercnt);
            }
            if (this.canenterSpecified)
            {
                this._size += 1 + OutputStream.ComputeBoolSize(this.__canenter);
            }
            return this._size;
        }
    }
}
