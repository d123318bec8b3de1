/*
 * Encodes an empty message: CalculateSize always yields 0, WriteTo emits no bytes, and both read
 * paths consume and discard every field they find.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class CloseTreasuresWindowArg : IMessage
	{
		private int _size;

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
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
			// In the nested form the length prefix bounds the loop, so reading stops at the end of
			// this message's bytes rather than running on into the rest of the stream.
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
			WireFormat.GetTagFieldNumber(_tag);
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
