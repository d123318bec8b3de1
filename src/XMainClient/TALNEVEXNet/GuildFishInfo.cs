/*
 * Message describing guild fishing state. It holds an optional UpdateGuildFishType (field 100), a
 * repeated list of GuildFishData (101), an optional int remaintime (102), an optional nested
 * GuildBuffData (103) and an optional int fisherNum (104). The scalar fields each track presence
 * with their own flag, while fishers counts as present when non-empty and buff counts as present
 * when non-null. The nested lengths come from CalculateSize, and WriteTo only triggers that
 * calculation while the cached size is zero, so any field changes made after a calculation are
 * written with the old lengths unless CalculateSize is called again.
 */
using System.Collections.Generic;
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class GuildFishInfo : IMessage
	{
		private UpdateGuildFishType __UpdateType;

		private bool __UpdateTypeSpecified;

		private List<GuildFishData> __fishers = new List<GuildFishData>();

		private int __remaintime;

		private bool __remaintimeSpecified;

		private GuildBuffData __buff;

		private int __fisherNum;

		private bool __fisherNumSpecified;

		private int _size;

		public UpdateGuildFishType UpdateType
		{
			get
			{
				return this.__UpdateType;
			}
			set
			{
				this.__UpdateType = value;
				this.__UpdateTypeSpecified = true;
			}
		}

		public bool UpdateTypeSpecified
		{
			get
			{
				return this.__UpdateTypeSpecified;
			}
			set
			{
				this.__UpdateTypeSpecified = value;
			}
		}

		public List<GuildFishData> fishers
		{
			get
			{
				return this.__fishers;
			}
		}

		public bool fishersSpecified
		{
			get
			{
				return this.__fishers.Count > 0;
			}
		}

		public int remaintime
		{
			get
			{
				return this.__remaintime;
			}
			set
			{
				this.__remaintime = value;
				this.__remaintimeSpecified = true;
			}
		}

		public bool remaintimeSpecified
		{
			get
			{
				return this.__remaintimeSpecified;
			}
			set
			{
				this.__remaintimeSpecified = value;
			}
		}

		public GuildBuffData buff
		{
			get
			{
				return this.__buff;
			}
			set
			{
				this.__buff = value;
			}
		}

		public bool buffSpecified
		{
			get
			{
				return this.__buff != null;
			}
		}

		public int fisherNum
		{
			get
			{
				return this.__fisherNum;
			}
			set
			{
				this.__fisherNum = value;
				this.__fisherNumSpecified = true;
			}
		}

		public bool fisherNumSpecified
		{
			get
			{
				return this.__fisherNumSpecified;
			}
			set
			{
				this.__fisherNumSpecified = value;
			}
		}

		public void WriteTo(OutputStream _output)
		{
			if (this._size == 0)
			{
				this.CalculateSize();
			}
			if (this.UpdateTypeSpecified)
			{
				_output.WriteTag(800u);
				_output.WriteEnum((int)this.__UpdateType);
			}
			if (this.fishersSpecified)
			{
				for (int i = 0; i < this.__fishers.Count; i++)
				{
					// Tag 810 is (101 << 3) | 2, so each fisher is written as a separate
					// length-delimited entry prefixed by its cached size.
					_output.WriteTag(810u);
					_output.WriteLength(this.__fishers[i].GetSize());
					this.__fishers[i].WriteTo(_output);
				}
			}
			if (this.remaintimeSpecified)
			{
				// Tag 816 is (102 << 3) | 0, a varint.
				_output.WriteTag(816u);
				_output.WriteInt32(this.__remaintime);
			}
			if (this.buffSpecified)
			{
				// Tag 826 is (103 << 3) | 2, a length-delimited nested message.
				_output.WriteTag(826u);
				_output.WriteLength(this.__buff.GetSize());
				this.__buff.WriteTo(_output);
			}
			if (this.fisherNumSpecified)
			{
				// Tag 832 is (104 << 3) | 0, a varint.
				_output.WriteTag(832u);
				_output.WriteInt32(this.__fisherNum);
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
			case 100:
				this.UpdateType = (UpdateGuildFishType)_input.ReadEnum();
				break;
			case 101:
			{
				// Every occurrence of field 101 appends a new GuildFishData, so existing entries
				// survive a second read.
				GuildFishData guildFishData = new GuildFishData();
				guildFishData.InternalReadFrom(_input);
				this.fishers.Add(guildFishData);
				break;
			}
			case 102:
				this.remaintime = _input.ReadInt32();
				break;
			case 103:
				// Unlike fishers, buff is reused, so several field 103 entries merge into one
				// object.
				if (this.buff == null)
				{
					this.buff = new GuildBuffData();
				}
				this.buff.InternalReadFrom(_input);
				break;
			case 104:
				this.fisherNum = _input.ReadInt32();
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
			if (this.UpdateTypeSpecified)
			{
				// Every tag in this message takes two bytes, because all of its field numbers are
				// 100 or above.
				this._size += 2 + OutputStream.ComputeEnumSize((int)this.__UpdateType);
			}
			if (this.fishersSpecified)
			{
				int num = 0;
				for (int i = 0; i < this.__fishers.Count; i++)
				{
					GuildFishData guildFishData = this.__fishers[i];
					// Each entry costs two tag bytes plus the child's size plus its length prefix;
					// for example, two fishers of 10 bytes each add 2 × (2 + 10 + 1) = 26.
					num += 2 + guildFishData.CalculateSize() + OutputStream.ComputeLengthSize(guildFishData.GetSize());
				}
				this._size += num;
			}
			if (this.remaintimeSpecified)
			{
				// ComputeInt32Size gives the varint width of the int; for example, remaintime 60
				// takes one byte, so the field costs 3.
				this._size += 2 + OutputStream.ComputeInt32Size(this.__remaintime);
			}
			if (this.buffSpecified)
			{
				this._size += 2 + this.__buff.CalculateSize() + OutputStream.ComputeLengthSize(this.__buff.GetSize());
			}
			if (this.fisherNumSpecified)
			{
				this._size += 2 + OutputStream.ComputeInt32Size(this.__fisherNum);
			}
			return this._size;
		}
	}
}
