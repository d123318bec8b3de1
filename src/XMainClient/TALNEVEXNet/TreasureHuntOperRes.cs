/*
 * Response for a treasure-hunt operation. It holds an optional ErrorCode (field 1), two repeated
 * scalar lists, id (uint, field 2) and isprize (bool, field 3), and the optional uints itemid and
 * itemcount (fields 4 and 5). The two lists are written packed, with all values following one tag
 * and one length prefix. CalculateSize fills in the cached packed sizes that WriteTo uses as those
 * prefixes, so it must run before writing. Reading accepts both the packed form and the
 * one-value-per-tag form.
 */
using System.Collections.Generic;
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class TreasureHuntOperRes : IMessage
	{
		private List<uint> __id = new List<uint>();

		/// <summary>
		/// Byte count of the packed id payload; CalculateSize sets it and WriteTo writes it as the
		/// length prefix of field 2.
		/// </summary>
		private int __id__packed_size;

		private List<bool> __isprize = new List<bool>();

		/// <summary>
		/// Byte count of the packed isprize payload, written as the length prefix of field 3.
		/// </summary>
		private int __isprize__packed_size;

		private ErrorCode __error;

		private bool __errorSpecified;

		private uint __itemid;

		private bool __itemidSpecified;

		private uint __itemcount;

		private bool __itemcountSpecified;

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

		public List<uint> id
		{
			get
			{
				return this.__id;
			}
		}

		public bool idSpecified
		{
			get
			{
				return this.__id.Count > 0;
			}
		}

		public List<bool> isprize
		{
			get
			{
				return this.__isprize;
			}
		}

		public bool isprizeSpecified
		{
			get
			{
				return this.__isprize.Count > 0;
			}
		}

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
			if (this.errorSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)this.__error);
			}
			if (this.idSpecified)
			{
				// Tag 18 marks field 2 as length-delimited. It is followed by the packed byte
				// count and then each id as a bare varint with no per-element tag.
				_output.WriteTag(18u);
				_output.WriteLength(this.__id__packed_size);
				for (int i = 0; i < this.__id.Count; i++)
				{
					_output.WriteUInt32(this.__id[i]);
				}
			}
			if (this.isprizeSpecified)
			{
				// Tag 26 is (3 << 3) | 2, and each bool after it is written without its own tag.
				_output.WriteTag(26u);
				_output.WriteLength(this.__isprize__packed_size);
				for (int j = 0; j < this.__isprize.Count; j++)
				{
					_output.WriteBool(this.__isprize[j]);
				}
			}
			if (this.itemidSpecified)
			{
				// Tags 32 and 40 below are fields 4 and 5, both varints.
				_output.WriteTag(32u);
				_output.WriteUInt32(this.__itemid);
			}
			if (this.itemcountSpecified)
			{
				_output.WriteTag(40u);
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
			int tagFieldNumber = WireFormat.GetTagFieldNumber(_tag);
			switch (tagFieldNumber)
			{
			case 1:
				this.error = (ErrorCode)_input.ReadEnum();
				break;
			case 2:
				// A length-delimited field 2 is a packed run, so values are read until Position
				// reaches the end given by the prefix.
				if (tagWireType == WireFormat.WireType.LengthDelimited)
				{
					int num = _input.ReadLength();
					long num2 = _input.Position + (long)num;
					while (_input.Position < num2)
					{
						uint item = _input.ReadUInt32();
						this.id.Add(item);
					}
				}
				else
				{
					// Otherwise a single unpacked value is appended, so senders using either
					// encoding fill the same list. ReadFrom never clears the list, so earlier
					// entries remain.
					uint item2 = _input.ReadUInt32();
					this.id.Add(item2);
				}
				break;
			case 3:
				if (tagWireType == WireFormat.WireType.LengthDelimited)
				{
					int num3 = _input.ReadLength();
					long num4 = _input.Position + (long)num3;
					while (_input.Position < num4)
					{
						bool item3 = _input.ReadBool();
						this.isprize.Add(item3);
					}
				}
				else
				{
					bool item4 = _input.ReadBool();
					this.isprize.Add(item4);
				}
				break;
			case 4:
				this.itemid = _input.ReadUInt32();
				break;
			case 5:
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
			if (this.errorSpecified)
			{
				this._size += 1 + OutputStream.ComputeEnumSize((int)this.__error);
			}
			if (this.idSpecified)
			{
				int num = 0;
				// The packed size is reset before summing so that repeated CalculateSize calls do
				// not accumulate.
				this.__id__packed_size = 0;
				for (int i = 0; i < this.__id.Count; i++)
				{
					uint value = this.__id[i];
					this.__id__packed_size += OutputStream.ComputeUInt32Size(value);
				}
				// For example, ids [1, 300] pack to 1 + 2 = 3 bytes, so the field costs 1 tag byte
				// + 3 + 1 length byte = 5.
				num = 1 + this.__id__packed_size + OutputStream.ComputeLengthSize(this.__id__packed_size);
				this._size += num;
			}
			if (this.isprizeSpecified)
			{
				int num2 = 0;
				this.__isprize__packed_size = 0;
				for (int j = 0; j < this.__isprize.Count; j++)
				{
					bool value2 = this.__isprize[j];
					// For example, three flags pack to 3 bytes, giving 1 + 3 + 1 = 5 for field 3.
					this.__isprize__packed_size += OutputStream.ComputeBoolSize(value2);
				}
				num2 = 1 + this.__isprize__packed_size + OutputStream.ComputeLengthSize(this.__isprize__packed_size);
				this._size += num2;
			}
			if (this.itemidSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__itemid);
			}
			if (this.itemcountSpecified)
			{
				this._size += 1 + OutputStream.ComputeUInt32Size(this.__itemcount);
			}
			return this._size;
		}
	}
}
