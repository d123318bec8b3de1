/*
 * Request with one optional GuildFishBuffType value stored as field 100. The value is written only
 * while bufftypeSpecified is set, and it is read back through the same property so the flag
 * follows; all other fields are skipped.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class GuildFishBuffArg : IMessage
	{
		private GuildFishBuffType __bufftype;

		private bool __bufftypeSpecified;

		private int _size;

		public GuildFishBuffType bufftype
		{
			get
			{
				return this.__bufftype;
			}
			set
			{
				this.__bufftype = value;
				this.__bufftypeSpecified = true;
			}
		}

		public bool bufftypeSpecified
		{
			get
			{
				return this.__bufftypeSpecified;
			}
			set
			{
				this.__bufftypeSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.bufftypeSpecified)
			{
				// Tag 800 is (100 << 3) | 0, meaning field 100 as a varint, and encoding that tag
				// takes two bytes.
				_output.WriteTag(800u);
				_output.WriteEnum((int)this.__bufftype);
			}
		}

		public void ReadFrom(InputStream _input)
		{
			uint num;
			while ((num = _input.ReadTag()) != 0u)
			{
				this.ReadOneField(_input, num);
			}
		}

		internal void InternalReadFrom(InputStream _input)
		{
			int num = _input.ReadLength();
			long num2 = _input.Position + (long)num;
			while (_input.Position < num2)
			{
				uint tag = _input.ReadTag();
				this.ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType tagWireType = WireFormat.GetTagWireType(_tag);
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			// Only field 100 is recognized; any other tag is skipped according to its wire type.
			if (tagFieldNumber != 100)
			{
				_input.SkipField(tagWireType);
			}
			else
			{
				this.bufftype = (GuildFishBuffType)_input.ReadEnum();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			if (this.bufftypeSpecified)
			{
				// The tag takes two bytes because field 100 is outside the one-byte tag range of
				// fields 1 to 15; for example, an enum value of 3 gives 2 + 1 = 3.
				this._size += 2 + OutputStream.ComputeEnumSize((int)this.__bufftype);
			}
			return this._size;
		}
	}
}
