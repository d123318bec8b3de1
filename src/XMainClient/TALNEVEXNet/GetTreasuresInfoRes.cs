/*
 * Response holding an optional ErrorCode (field 1) and an optional nested TreasuresData (field 2).
 * For data, being non-null counts as present, so it needs no separate flag. Writing depends on
 * CalculateSize having run first: CalculateSize sizes the nested message, and WriteTo then uses
 * that cached size as the length prefix before the child writes its own bytes.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class GetTreasuresInfoRes : IMessage
	{
		private ErrorCode __error;

		private bool __errorSpecified;

		private TreasuresData __data;

		private int _size;

		public ErrorCode error
		{
			get
			{
				return this.__error;
			}
			set
			{
				this.__error = value;
				this.__errorSpecified = true;
			}
		}

		public bool errorSpecified
		{
			get
			{
				return this.__errorSpecified;
			}
			set
			{
				this.__errorSpecified = value;
			}
		}

		public TreasuresData data
		{
			get
			{
				return this.__data;
			}
			set
			{
				this.__data = value;
			}
		}

		public bool dataSpecified
		{
			get
			{
				return this.__data != null;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.errorSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)this.__error);
			}
			if (this.dataSpecified)
			{
				// Tag 18 is field 2 with wire type 2, which is length-delimited, and the length
				// written is the child's cached size.
				_output.WriteTag(18u);
				_output.WriteLength(this.__data.GetSize());
				this.__data.WriteTo(_output);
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
			switch (WireFormat.GetTagFieldNumber(_tag))
			{
			case 1:
				this.error = (ErrorCode)_input.ReadEnum();
				break;
			case 2:
				// If field 2 appears more than once, each later occurrence merges into the
				// existing object instead of replacing it.
				if (this.data == null)
				{
					this.data = new TreasuresData();
				}
				this.data.InternalReadFrom(_input);
				break;
			default:
				_input.SkipField(tagWireType);
				break;
			}
		}

		public int GetSize()
		{
			return this._size;
		}

		public int CalculateSize()
		{
			this._size = 0;
			if (this.errorSpecified)
			{
				this._size += 1 + OutputStream.ComputeEnumSize((int)this.__error);
			}
			if (this.dataSpecified)
			{
				// In this left-to-right expression the child's CalculateSize runs before its
				// GetSize, so the length prefix is sized from a fresh value; for example, a 5-byte
				// child gives 1 + 5 + 1 = 7.
				this._size += 1 + this.__data.CalculateSize() + OutputStream.ComputeLengthSize(this.__data.GetSize());
			}
			return this._size;
		}
	}
}
