/*
 * Request carrying a single optional unsigned op value as field 1. It is written as a varint only
 * while opSpecified is true, and any unknown fields met while reading are skipped.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class GetTreasuresRecordArg : IMessage
	{
		private uint __op;

		private bool __opSpecified;

		private int _size;

		public uint op
		{
			get
			{
				return this.__op;
			}
			set
			{
				this.__op = value;
				// Any assignment, including 0, makes the field present on the wire; to drop it
				// again, set opSpecified to false.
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

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.opSpecified)
			{
				// Tag 8 stands for field 1 with the varint wire type.
				_output.WriteTag(8u);
				_output.WriteUInt32(this.__op);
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
			if (tagFieldNumber != 1)
			{
				_input.SkipField(tagWireType);
			}
			else
			{
				// The value is assigned through the property, so opSpecified becomes true even for
				// a decoded 0.
				this.op = _input.ReadUInt32();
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
				// For example, op = 300 needs a 2-byte varint, so the field costs 1 tag byte + 2 =
				// 3 bytes.
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__op);
			}
			return this._size;
		}
	}
}
