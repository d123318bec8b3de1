/*
 * Request message with three optional scalar fields, a type, a role id and a mask, encoded in the
 * protobuf wire format. Each setter marks its field present. WriteTo and CalculateSize emit or
 * count only present fields, in field-number order. ReadFrom decodes a whole stream, and
 * InternalReadFrom decodes a length-prefixed copy nested in another message; both send each tag
 * through ReadOneField.
 */
namespace TALNEVEX
{
	public sealed class GetUnitAppearanceArg : Onemore.Protobuf.IMessage
	{
		private uint __type;
		/// <summary>
		/// Presence flag set by the type setter and cleared only by assigning typeSpecified, so a
		/// zero type is still sent while the flag is true.
		/// </summary>
		private bool __typeSpecified;
		private ulong __roleid;
		private bool __roleidSpecified;
		private uint __mask;
		private bool __maskSpecified;
		/// <summary>
		/// Byte length cached by the last CalculateSize. GetSize returns it unchanged, and WriteTo
		/// recomputes it only while it is zero.
		/// </summary>
		private int _size;

		public uint type
		{
			get
			{
				return __type;
			}
			set
			{
				__type = value;
				__typeSpecified = true;
			}
		}

		public bool typeSpecified
		{
			get
			{
				return __typeSpecified;
			}
			set
			{
				__typeSpecified = value;
			}
		}

		public ulong roleid
		{
			get
			{
				return __roleid;
			}
			set
			{
				__roleid = value;
				__roleidSpecified = true;
			}
		}

		public bool roleidSpecified
		{
			get
			{
				return __roleidSpecified;
			}
			set
			{
				__roleidSpecified = value;
			}
		}

		public uint mask
		{
			get
			{
				return __mask;
			}
			set
			{
				__mask = value;
				__maskSpecified = true;
			}
		}

		public bool maskSpecified
		{
			get
			{
				return __maskSpecified;
			}
			set
			{
				__maskSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (typeSpecified)
			{
				// A tag is field number * 8 + wire type, so 8 is field 1 as a varint; 16 and 24
				// below are fields 2 and 3.
				_output.WriteTag(8u);
				_output.WriteUInt32(__type);
			}

			if (roleidSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt64(__roleid);
			}

			if (maskSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__mask);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
			// The loop ends when ReadTag yields 0, so this reads to the end of the input.
			while ((tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, tag);
			}
		}

		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			// Fields are read until the position reaches the end of the length-prefixed body,
			// which bounds nested decoding.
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
					type = _input.ReadUInt32();
					break;
				case 2:
					roleid = _input.ReadUInt64();
					break;
				case 3:
					mask = _input.ReadUInt32();
					break;
				default:
					// Other field numbers are skipped according to their wire type, so input
					// carrying them still decodes.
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

			if (typeSpecified)
			{
				// Each present field adds one tag byte plus the varint length of its value, so a
				// type of 300 adds 1 + 2 = 3 bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__type);
			}

			if (roleidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__roleid);
			}

			if (maskSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__mask);
			}

			return _size;
		}
	}
}
