/*
 * Wire message carrying up to three optional unsigned fields, numbered 1 to 3, where each setter
 * marks its field as present. CalculateSize totals the present fields and caches the result, and
 * WriteTo emits them in field order. ReadOneField fills them from either a top-level stream or a
 * length-prefixed nested block, skipping unknown field numbers.
 */
namespace TALNEVEX
{
	public sealed class ClientQueryRankListArg : Onemore.Protobuf.IMessage
	{
		private uint __RankType;
		private bool __RankTypeSpecified;
		private uint __TimeStamp;
		private bool __TimeStampSpecified;
		private uint __sendPunishData;
		private bool __sendPunishDataSpecified;
		/// <summary>
		/// Cached encoded size, which GetSize returns unchanged and WriteTo refreshes only when it
		/// is 0.
		/// </summary>
		private int _size;

		public uint RankType
		{
			get
			{
				return __RankType;
			}
			set
			{
				__RankType = value;
				__RankTypeSpecified = true;
			}
		}

		public bool RankTypeSpecified
		{
			get
			{
				return __RankTypeSpecified;
			}
			set
			{
				__RankTypeSpecified = value;
			}
		}

		public uint TimeStamp
		{
			get
			{
				return __TimeStamp;
			}
			set
			{
				__TimeStamp = value;
				__TimeStampSpecified = true;
			}
		}

		public bool TimeStampSpecified
		{
			get
			{
				return __TimeStampSpecified;
			}
			set
			{
				__TimeStampSpecified = value;
			}
		}

		public uint sendPunishData
		{
			get
			{
				return __sendPunishData;
			}
			set
			{
				__sendPunishData = value;
				__sendPunishDataSpecified = true;
			}
		}

		public bool sendPunishDataSpecified
		{
			get
			{
				return __sendPunishDataSpecified;
			}
			set
			{
				__sendPunishDataSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (RankTypeSpecified)
			{
				// Tags 8, 16 and 24 encode fields 1, 2 and 3 with the varint wire type.
				_output.WriteTag(8u);
				_output.WriteUInt32(__RankType);
			}

			if (TimeStampSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__TimeStamp);
			}

			if (sendPunishDataSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__sendPunishData);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
			// A zero tag ends top-level parsing; a field seen twice keeps the later value.
			while ((tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			// Reading stops at the byte after the declared length, so a nested copy never consumes
			// the outer message's fields.
			while (_input.Position < oldLimit)
			{
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber)
			{
				case 1:
					RankType = _input.ReadUInt32();
					break;
				case 2:
					TimeStamp = _input.ReadUInt32();
					break;
				case 3:
					sendPunishData = _input.ReadUInt32();
					break;
				default:
					_input.SkipField(wireType);
					break;
			}
		}

		public int GetSize()
		{
			return _size;
		}

		public int CalculateSize()
		{
			_size = 0;

			if (RankTypeSpecified)
			{
				// Example: RankType 3 and TimeStamp 1000 give (1 + 1) + (1 + 2) = 5 bytes;
				// sendPunishData is left out unless set.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__RankType);
			}

			if (TimeStampSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__TimeStamp);
			}

			if (sendPunishDataSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sendPunishData);
			}

			return _size;
		}
	}
}
