/*
 * Response carrying an optional ErrorCode named result as field 100. It uses the presence-flag
 * scheme of the other responses, but needs a two-byte tag because its field number is above 15.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class ReqGuildFishRes : IMessage
	{
		private ErrorCode __result;

		private bool __resultSpecified;

		private int _size;

		public ErrorCode result
		{
			get
			{
				return this.__result;
			}
			set
			{
				this.__result = value;
				this.__resultSpecified = true;
			}
		}

		public bool resultSpecified
		{
			get
			{
				return this.__resultSpecified;
			}
			set
			{
				this.__resultSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			// The size is recomputed only while it is still zero. WriteTo itself never uses the
			// value; it matters only to callers of GetSize.
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.resultSpecified)
			{
				_output.WriteTag(800u);
				_output.WriteEnum((int)this.__result);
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
			// Any tag other than field 100 is skipped, including a result sent under field 1.
			if (tagFieldNumber != 100)
			{
				_input.SkipField(tagWireType);
			}
			else
			{
				this.result = (ErrorCode)_input.ReadEnum();
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			if (this.resultSpecified)
			{
				// The size is 2 tag bytes plus the varint width of the enum value.
				this._size += 2 + OutputStream.ComputeEnumSize((int)this.__result);
			}
			return this._size;
		}
	}
}
