/*
 * Encodes one role's entry for team invites: userID, name, level, profession, ppt, vip and
 * isOnline under fields 1 to 7, each optional with its own flag. A setter marks its field as set,
 * so an assigned 0, empty name or false is still written, while a cleared flag omits the field but
 * keeps the value. Writing follows field number order, and CalculateSize sums the same fields with
 * one tag byte each.
 */
namespace TALNEVEX
{
	public sealed class TeamInvRoleInfo : Onemore.Protobuf.IMessage
	{
		private ulong __userID;
		private bool __userIDSpecified;
		/// <summary>
		/// The name starts empty rather than null, so an unset name reads as an empty string.
		/// </summary>
		private string __name = string.Empty;
		private bool __nameSpecified;
		private uint __level;
		private bool __levelSpecified;
		private uint __profession;
		private bool __professionSpecified;
		private uint __ppt;
		private bool __pptSpecified;
		private uint __vip;
		private bool __vipSpecified;
		private bool __isOnline;
		private bool __isOnlineSpecified;
		/// <summary>
		/// Encoded size from the last CalculateSize; a list that holds this entry writes it as the
		/// entry's length prefix.
		/// </summary>
		private int _size;

		public ulong userID
		{
			get
			{
				return __userID;
			}
			set
			{
				__userID = value;
				__userIDSpecified = true;
			}
		}

		public bool userIDSpecified
		{
			get
			{
				return __userIDSpecified;
			}
			set
			{
				__userIDSpecified = value;
			}
		}

		public string name
		{
			get
			{
				return __name;
			}
			set
			{
				__name = value;
				__nameSpecified = true;
			}
		}

		public bool nameSpecified
		{
			get
			{
				return __nameSpecified;
			}
			set
			{
				__nameSpecified = value;
			}
		}

		public uint level
		{
			get
			{
				return __level;
			}
			set
			{
				__level = value;
				__levelSpecified = true;
			}
		}

		public bool levelSpecified
		{
			get
			{
				return __levelSpecified;
			}
			set
			{
				__levelSpecified = value;
			}
		}

		public uint profession
		{
			get
			{
				return __profession;
			}
			set
			{
				__profession = value;
				__professionSpecified = true;
			}
		}

		public bool professionSpecified
		{
			get
			{
				return __professionSpecified;
			}
			set
			{
				__professionSpecified = value;
			}
		}

		public uint ppt
		{
			get
			{
				return __ppt;
			}
			set
			{
				__ppt = value;
				__pptSpecified = true;
			}
		}

		public bool pptSpecified
		{
			get
			{
				return __pptSpecified;
			}
			set
			{
				__pptSpecified = value;
			}
		}

		public uint vip
		{
			get
			{
				return __vip;
			}
			set
			{
				__vip = value;
				__vipSpecified = true;
			}
		}

		public bool vipSpecified
		{
			get
			{
				return __vipSpecified;
			}
			set
			{
				__vipSpecified = value;
			}
		}

		public bool isOnline
		{
			get
			{
				return __isOnline;
			}
			set
			{
				__isOnline = value;
				__isOnlineSpecified = true;
			}
		}

		public bool isOnlineSpecified
		{
			get
			{
				return __isOnlineSpecified;
			}
			set
			{
				__isOnlineSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (userIDSpecified)
			{
				// A tag is the field number times 8 plus the wire type, so 8, 24, 32, 40, 48 and
				// 56 are varints for fields 1 and 3 to 7.
				_output.WriteTag(8u);
				_output.WriteUInt64(__userID);
			}

			if (nameSpecified)
			{
				// Tag 18 marks field 2 as length-delimited, as strings are in protobuf.
				_output.WriteTag(18u);
				_output.WriteString(__name);
			}

			if (levelSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__level);
			}

			if (professionSpecified)
			{
				_output.WriteTag(32u);
				_output.WriteUInt32(__profession);
			}

			if (pptSpecified)
			{
				_output.WriteTag(40u);
				_output.WriteUInt32(__ppt);
			}

			if (vipSpecified)
			{
				_output.WriteTag(48u);
				_output.WriteUInt32(__vip);
			}

			if (isOnlineSpecified)
			{
				_output.WriteTag(56u);
				// A bool goes out as a one-byte varint, 0 or 1.
				_output.WriteBool(__isOnline);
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
			// Parses only the span named by the length prefix, which lets entries sit back to back
			// inside a parent message.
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
			// A field number seen twice keeps only the last value, and unknown numbers are skipped
			// by their wire type.
			switch (tagNumber)
			{
				case 1:
					userID = _input.ReadUInt64();
					break;
				case 2:
					name = _input.ReadString();
					break;
				case 3:
					level = _input.ReadUInt32();
					break;
				case 4:
					profession = _input.ReadUInt32();
					break;
				case 5:
					ppt = _input.ReadUInt32();
					break;
				case 6:
					vip = _input.ReadUInt32();
					break;
				case 7:
					isOnline = _input.ReadBool();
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
			// The total is rebuilt from zero, so it reflects the flags and values as they are now.
			_size = 0;

			if (userIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__userID);
			}

			if (nameSpecified)
			{
				// In protobuf encoding a string counts its length varint and its UTF-8 bytes, so
				// the name abc adds 1 + 1 + 3 = 5.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__name);
			}

			if (levelSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__level);
			}

			if (professionSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__profession);
			}

			if (pptSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__ppt);
			}

			if (vipSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__vip);
			}

			if (isOnlineSpecified)
			{
				// When set, isOnline always costs 2 bytes: the tag plus a one-byte bool.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isOnline);
			}

			return _size;
		}
	}
}
