/*
 * Appearance message made of three optional nested messages: display fashion, guild and state.
 * Each counts as present when its reference is non-null, with no separate flag, so setting a
 * property to null drops it from the output. CalculateSize walks all three children so their
 * cached sizes are current before WriteTo writes each length prefix and body in field order. On
 * read, each nested field is decoded by the child's InternalReadFrom.
 */
namespace TALNEVEX
{
	public sealed class OutLook : Onemore.Protobuf.IMessage
	{
		private OutLookDisplayFashion __display_fashion;
		private OutLookGuild __guild;
		private OutLookState __state;
		private int _size;

		public OutLookDisplayFashion display_fashion
		{
			get
			{
				return __display_fashion;
			}
			set
			{
				__display_fashion = value;
			}
		}

		public bool display_fashionSpecified
		{
			get
			{
				return __display_fashion != null;
			}
		}

		public OutLookGuild guild
		{
			get
			{
				return __guild;
			}
			set
			{
				__guild = value;
			}
		}

		public bool guildSpecified
		{
			get
			{
				return __guild != null;
			}
		}

		public OutLookState state
		{
			get
			{
				return __state;
			}
			set
			{
				__state = value;
			}
		}

		public bool stateSpecified
		{
			get
			{
				return __state != null;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (display_fashionSpecified)
			{
				// Tags 10, 18 and 26 are fields 1, 2 and 3 with wire type 2, and each is followed
				// by the child's cached length.
				_output.WriteTag(10u);
				_output.WriteLength(__display_fashion.GetSize());
				__display_fashion.WriteTo(_output);
			}

			if (guildSpecified)
			{
				_output.WriteTag(18u);
				_output.WriteLength(__guild.GetSize());
				__guild.WriteTo(_output);
			}

			if (stateSpecified)
			{
				_output.WriteTag(26u);
				_output.WriteLength(__state.GetSize());
				__state.WriteTo(_output);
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
					// The child is created the first time the field appears and reused if the
					// field repeats, so repeated occurrences merge into one object.
					if (__display_fashion == null)
					{
						__display_fashion = new OutLookDisplayFashion();
					}
					__display_fashion.InternalReadFrom(_input);
					break;
				case 2:
					if (__guild == null)
					{
						__guild = new OutLookGuild();
					}
					__guild.InternalReadFrom(_input);
					break;
				case 3:
					if (__state == null)
					{
						__state = new OutLookState();
					}
					__state.InternalReadFrom(_input);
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

			if (display_fashionSpecified)
			{
				int size = __display_fashion.CalculateSize();
				// Each child costs a tag byte, the varint of its length and its body, so a
				// 130-byte child adds 1 + 2 + 130 = 133. Calling the child's CalculateSize also
				// refreshes the size its GetSize returns during WriteTo.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (guildSpecified)
			{
				int size = __guild.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			if (stateSpecified)
			{
				int size = __state.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			return _size;
		}
	}
}
