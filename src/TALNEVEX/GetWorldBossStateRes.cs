/*
 * Response message carrying an optional error code, time left and boss HP, serialized in the
 * protobuf wire format. Setters mark fields present, and WriteTo and CalculateSize cover only
 * present fields, in field order. ReadOneField assigns decoded values through the setters, so
 * presence is set on read too. ErrorCode travels as its int value in a varint.
 */
namespace TALNEVEX
{
	public sealed class GetWorldBossStateRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __errorcode;
		private bool __errorcodeSpecified;
		private uint __TimeLeft;
		private bool __TimeLeftSpecified;
		private uint __BossHp;
		private bool __BossHpSpecified;
		/// <summary>
		/// Serialized length from the last CalculateSize. WriteTo recomputes it only while it is
		/// zero, so after changing fields on a message that already has a size, call CalculateSize
		/// again before writing.
		/// </summary>
		private int _size;

		public ErrorCode errorcode
		{
			get
			{
				return __errorcode;
			}
			set
			{
				__errorcode = value;
				__errorcodeSpecified = true;
			}
		}

		public bool errorcodeSpecified
		{
			get
			{
				return __errorcodeSpecified;
			}
			set
			{
				__errorcodeSpecified = value;
			}
		}

		public uint TimeLeft
		{
			get
			{
				return __TimeLeft;
			}
			set
			{
				__TimeLeft = value;
				__TimeLeftSpecified = true;
			}
		}

		public bool TimeLeftSpecified
		{
			get
			{
				return __TimeLeftSpecified;
			}
			set
			{
				__TimeLeftSpecified = value;
			}
		}

		public uint BossHp
		{
			get
			{
				return __BossHp;
			}
			set
			{
				__BossHp = value;
				__BossHpSpecified = true;
			}
		}

		public bool BossHpSpecified
		{
			get
			{
				return __BossHpSpecified;
			}
			set
			{
				__BossHpSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (errorcodeSpecified)
			{
				_output.WriteTag(8u);
				// The enum is written as its int value. On read that int is cast back, and C#
				// allows values that ErrorCode does not name.
				_output.WriteEnum((int)__errorcode);
			}

			if (TimeLeftSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__TimeLeft);
			}

			if (BossHpSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__BossHp);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
			while ((tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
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
					errorcode = (ErrorCode)_input.ReadEnum();
					break;
				case 2:
					TimeLeft = _input.ReadUInt32();
					break;
				case 3:
					BossHp = _input.ReadUInt32();
					break;
				default:
					// Other field numbers are skipped using the wire type in their tag.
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

			if (errorcodeSpecified)
			{
				// One tag byte plus the varint size of the enum's int value, so an error code of 5
				// takes 1 + 1 = 2 bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
			}

			if (TimeLeftSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__TimeLeft);
			}

			if (BossHpSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__BossHp);
			}

			return _size;
		}
	}
}
