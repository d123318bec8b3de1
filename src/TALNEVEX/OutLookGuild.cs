/*
 * Guild part of an outlook: an optional name string and icon id in the protobuf wire format.
 * Setters mark presence, and presence alone decides whether WriteTo and CalculateSize include a
 * field. ReadOneField assigns through the setters, so decoded fields become present.
 */
namespace TALNEVEX
{
	public sealed class OutLookGuild : Onemore.Protobuf.IMessage
	{
		/// <summary>
		/// Starts as an empty string rather than null, so reading the name before it is set returns
		/// an empty string.
		/// </summary>
		private string __name = string.Empty;
		private bool __nameSpecified;
		private uint __icon;
		private bool __iconSpecified;
		private int _size;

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

		public uint icon
		{
			get
			{
				return __icon;
			}
			set
			{
				__icon = value;
				__iconSpecified = true;
			}
		}

		public bool iconSpecified
		{
			get
			{
				return __iconSpecified;
			}
			set
			{
				__iconSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (nameSpecified)
			{
				// Tag 10 is field 1, length-delimited. The string is written as a length prefix
				// followed by its encoded bytes.
				_output.WriteTag(10u);
				_output.WriteString(__name);
			}

			if (iconSpecified)
			{
				// Tag 16 is field 2 as a varint.
				_output.WriteTag(16u);
				_output.WriteUInt32(__icon);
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
					name = _input.ReadString();
					break;
				case 2:
					icon = _input.ReadUInt32();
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

			if (nameSpecified)
			{
				// The string size includes its length prefix, so a 5-byte name costs 1 + 1 + 5 = 7
				// bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__name);
			}

			if (iconSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__icon);
			}

			return _size;
		}
	}
}
