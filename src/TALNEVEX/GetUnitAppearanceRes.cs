/*
 * Response message wrapping one optional nested UnitAppearance; the field counts as present when
 * the reference is non-null. CalculateSize recurses into the nested message, so its cached size is
 * ready when WriteTo writes the length prefix. Reading fills the nested object through its
 * InternalReadFrom.
 */
namespace TALNEVEX
{
	public sealed class GetUnitAppearanceRes : Onemore.Protobuf.IMessage
	{
		private UnitAppearance __UnitAppearance;
		private int _size;

		public UnitAppearance UnitAppearance
		{
			get
			{
				return __UnitAppearance;
			}
			set
			{
				__UnitAppearance = value;
			}
		}

		public bool UnitAppearanceSpecified
		{
			get
			{
				return __UnitAppearance != null;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (UnitAppearanceSpecified)
			{
				// Tag 10 is field 1 with wire type 2 (length-delimited). The length comes from the
				// nested message's cached size, which the CalculateSize call above refreshes.
				_output.WriteTag(10u);
				_output.WriteLength(__UnitAppearance.GetSize());
				__UnitAppearance.WriteTo(_output);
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
					// A repeated field 1 is merged into the existing object instead of replacing
					// it.
					if (__UnitAppearance == null)
					{
						__UnitAppearance = new UnitAppearance();
					}
					__UnitAppearance.InternalReadFrom(_input);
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

			if (UnitAppearanceSpecified)
			{
				int size = __UnitAppearance.CalculateSize();
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
			}

			return _size;
		}
	}
}
