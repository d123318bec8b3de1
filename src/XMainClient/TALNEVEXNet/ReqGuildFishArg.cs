/*
 * Request carrying an optional GuildFishOperation as field 100. CalculateSize and WriteTo include
 * it only while operationSpecified is true, and reading sets it through the property so that the
 * flag follows.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class ReqGuildFishArg : IMessage
	{
		private GuildFishOperation __operation;

		private bool __operationSpecified;

		private int _size;

		public GuildFishOperation operation
		{
			get
			{
				return this.__operation;
			}
			set
			{
				this.__operation = value;
				// Any assigned value, including 0, will be serialized; setting operationSpecified
				// to false removes it from the output again.
				this.__operationSpecified = true;
			}
		}

		public bool operationSpecified
		{
			get
			{
				return this.__operationSpecified;
			}
			set
			{
				this.__operationSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.operationSpecified)
			{
				// Tag 800 encodes field 100 with the varint wire type and occupies two bytes.
				_output.WriteTag(800u);
				_output.WriteEnum((int)this.__operation);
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
			if (tagFieldNumber != 100)
			{
				_input.SkipField(tagWireType);
			}
			else
			{
				this.operation = (GuildFishOperation)_input.ReadEnum();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			if (this.operationSpecified)
			{
				// For example, an operation value of 1 costs 2 tag bytes + 1 value byte = 3, and
				// GetSize returns this cached total.
				this._size += 2 + OutputStream.ComputeEnumSize((int)this.__operation);
			}
			return this._size;
		}
	}
}
