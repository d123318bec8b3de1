namespace TALNEVEX
{
	public sealed class UnitAppearance : Onemore.Protobuf.IMessage
	{
		private ulong __uID;
		private bool __uIDSpecified;
		private uint __unitType;
		private bool __unitTypeSpecified;
		private string __unitName = string.Empty;
		private bool __unitNameSpecified;
		private int _size;

		public ulong uID
		{
			get
			{
				return __uID;
			}
			set
			{
				__uID = value;
				__uIDSpecified = true;
			}
		}

		public bool uIDSpecified
		{
			get
			{
				return __uIDSpecified;
			}
			set
			{
				__uIDSpecified = value;
			}
		}

		public uint unitType
		{
			get
			{
				return __unitType;
			}
			set
			{
				__unitType = value;
				__unitTypeSpecified = true;
			}
		}

		public bool unitTypeSpecified
		{
			get
			{
				return __unitTypeSpecified;
			}
			set
			{
				__unitTypeSpecified = value;
			}
		}

		public string unitName
		{
			get
			{
				return __unitName;
			}
			set
			{
				__unitName = value;
				__unitNameSpecified = true;
			}
		}

		public bool unitNameSpecified
		{
			get
			{
				return __unitNameSpecified;
			}
			set
			{
				__unitNameSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (uIDSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt64(__uID);
			}

			if (unitTypeSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__unitType);
			}

			if (unitNameSpecified)
			{
				_output.WriteTag(26u);
				_output.WriteString(__unitName);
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
					uID = _input.ReadUInt64();
					break;
				case 2:
					unitType = _input.ReadUInt32();
					break;
				case 3:
					unitName = _input.ReadString();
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

			if (uIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__uID);
			}

			if (unitTypeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__unitType);
			}

			if (unitNameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__unitName);
			}

			return _size;
		}
	}
}
