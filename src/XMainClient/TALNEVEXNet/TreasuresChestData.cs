/*
 * Holds an item id and an item count as optional unsigned fields 1 and 2. Each is present only
 * once its setter has run or its Specified flag has been set. Both are written as varints in field
 * order and read back through the setters. InternalReadFrom handles the embedded form and stops at
 * the length prefix, while ReadFrom keeps going until ReadTag returns 0.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class TreasuresChestData : IMessage
	{
		private uint __itemid;

		private bool __itemidSpecified;

		private uint __itemcount;

		private bool __itemcountSpecified;

		private int _size;

		public uint itemid
		{
			get
			{
				return this.__itemid;
			}
			set
			{
				this.__itemid = value;
				this.__itemidSpecified = true;
			}
		}

		public bool itemidSpecified
		{
			get
			{
				return this.__itemidSpecified;
			}
			set
			{
				this.__itemidSpecified = value;
			}
		}

		public uint itemcount
		{
			get
			{
				return this.__itemcount;
			}
			set
			{
				this.__itemcount = value;
				this.__itemcountSpecified = true;
			}
		}

		public bool itemcountSpecified
		{
			get
			{
				return this.__itemcountSpecified;
			}
			set
			{
				this.__itemcountSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.itemidSpecified)
			{
				// Tag 8 is field 1 and tag 16 below is field 2, both with the varint wire type.
				_output.WriteTag(8u);
				_output.WriteUInt32(this.__itemid);
			}
			if (this.itemcountSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(this.__itemcount);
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
			// Fields may arrive in any order, and a repeated field 1 or 2 overwrites the earlier
			// value.
			case 1:
				this.itemid = _input.ReadUInt32();
				break;
			case 2:
				this.itemcount = _input.ReadUInt32();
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
			if (this.itemidSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__itemid);
			}
			if (this.itemcountSpecified)
			{
				// For example, itemid 1001 (a 2-byte varint) and itemcount 3 give (1 + 2) + (1 +
				// 1) = 5.
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__itemcount);
			}
			return this._size;
		}
	}
}
