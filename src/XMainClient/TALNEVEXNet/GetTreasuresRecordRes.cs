/*
 * Response with an optional ErrorCode (field 1) and a repeated list of TreasRcd records (field 2).
 * The list is created with the object and exposed only through a getter, so callers add to it
 * directly. The list counts as present only when it is non-empty. Each record is written as its
 * own length-delimited entry, using the size computed for it during CalculateSize.
 */
using System.Collections.Generic;
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class GetTreasuresRecordRes : IMessage
	{
		private List<TreasRcd> __record = new List<TreasRcd>();

		private ErrorCode __error;

		private bool __errorSpecified;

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

		public List<TreasRcd> record
		{
			get
			{
				return this.__record;
			}
		}

		public bool recordSpecified
		{
			get
			{
				return this.__record.Count > 0;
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
			if (this.recordSpecified)
			{
				for (int i = 0; i < this.__record.Count; i++)
				{
					// Each element repeats tag 18 and carries its own length prefix, so the
					// records are not packed together.
					_output.WriteTag(18u);
					_output.WriteLength(this.__record[i].GetSize());
					this.__record[i].WriteTo(_output);
				}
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
			switch (tagFieldNumber)
			{
			case 1:
				this.error = (ErrorCode)_input.ReadEnum();
				break;
			case 2:
			{
				// Each occurrence of field 2 appends a new record. ReadFrom does not clear the
				// list, so reading into an object that is already in use keeps the earlier
				// entries.
				TreasRcd treasRcd = new TreasRcd();
				treasRcd.InternalReadFrom(_input);
				this.record.Add(treasRcd);
				break;
			}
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
			if (this.recordSpecified)
			{
				int num = 0;
				for (int i = 0; i < this.__record.Count; i++)
				{
					TreasRcd treasRcd = this.__record[i];
					// Each record costs one tag byte, plus its freshly computed size, plus the
					// varint width of that size; for example, records of 4 and 200 bytes give
					// (1+4+1) + (1+200+2) = 209.
					num += 1 + treasRcd.CalculateSize() + OutputStream.ComputeLengthSize(treasRcd.GetSize());
				}
				this._size += num;
			}
			return this._size;
		}
	}
}
