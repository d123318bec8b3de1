/*
 * Wire message with an ErrorCode enum (field 1), an unsigned rank type (field 2) and two nested
 * messages (fields 3 and 4). The scalars count as present once set, and the nested messages
 * whenever they are non-null. Each nested message is written as a length prefix plus its own
 * bytes, so its CalculateSize must have run for its GetSize to be right. Parsing creates each
 * nested object the first time its field appears and reuses it if the field repeats.
 */
namespace TALNEVEX
{
	public sealed class ClientQueryRankListRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __ErrorCode;
		private bool __ErrorCodeSpecified;
		private uint __RankType;
		private bool __RankTypeSpecified;
		private RankList __RankList;
		/// <summary>
		/// Nested fields have no flag; assigning null removes them from size and output.
		/// </summary>
		private RankData __RoleRankData;
		private int _size;

		public ErrorCode ErrorCode
		{
			get
			{
				return __ErrorCode;
			}
			set
			{
				__ErrorCode = value;
				__ErrorCodeSpecified = true;
			}
		}

		public bool ErrorCodeSpecified
		{
			get
			{
				return __ErrorCodeSpecified;
			}
			set
			{
				__ErrorCodeSpecified = value;
			}
		}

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

		public RankList RankList
		{
			get
			{
				return __RankList;
			}
			set
			{
				__RankList = value;
			}
		}

		public bool RankListSpecified
		{
			get
			{
				return __RankList != null;
			}
		}

		public RankData RoleRankData
		{
			get
			{
				return __RoleRankData;
			}
			set
			{
				__RoleRankData = value;
			}
		}

		public bool RoleRankDataSpecified
		{
			get
			{
				return __RoleRankData != null;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (ErrorCodeSpecified)
			{
				_output.WriteTag(8u);
				// The enum is written as its int value, and reading casts the int back, so a
				// number outside ErrorCode's names still passes through.
				_output.WriteEnum((int)__ErrorCode);
			}

			if (RankTypeSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__RankType);
			}

			if (RankListSpecified)
			{
				// Tag 26 is field 3 with wire type 2 (length-delimited); 34 is field 4 likewise.
				_output.WriteTag(26u);
				// GetSize gives the size cached by the nested CalculateSize call inside this
				// class's CalculateSize, so the prefix matches the bytes that follow only while
				// that cache is current.
				_output.WriteLength(__RankList.GetSize());
				__RankList.WriteTo(_output);
			}

			if (RoleRankDataSpecified)
			{
				_output.WriteTag(34u);
				_output.WriteLength(__RoleRankData.GetSize());
				__RoleRankData.WriteTo(_output);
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
					ErrorCode = (ErrorCode)_input.ReadEnum();
					break;
				case 2:
					RankType = _input.ReadUInt32();
					break;
				case 3:
					if (__RankList == null)
					{
						__RankList = new RankList();
					}
					// InternalReadFrom fills the existing object, so a second occurrence merges
					// into the first rather than replacing it.
					__RankList.InternalReadFrom(_input);
					break;
				case 4:
					if (__RoleRankData == null)
					{
						__RoleRankData = new RankData();
					}
					__RoleRankData.InternalReadFrom(_input);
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

			if (ErrorCodeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__ErrorCode);
			}

			if (RankTypeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__RankType);
			}

			if (RankListSpecified)
			{
				int size = __RankList.CalculateSize();
				// Example: a nested size of 200 bytes adds 1 tag byte, 2 length bytes and the 200
				// bytes, i.e. 203.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (RoleRankDataSpecified)
			{
				int size = __RoleRankData.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			return _size;
		}
	}
}
