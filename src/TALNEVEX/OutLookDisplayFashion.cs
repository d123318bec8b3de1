/*
 * Message holding a list of unsigned ids written as one packed field: a single tag, a byte length,
 * then the varints back to back. CalculateSize stores that byte length in a separate field, which
 * WriteTo reuses. Reading accepts both the packed encoding and one value per tag.
 */
namespace TALNEVEX
{
	public sealed class OutLookDisplayFashion : Onemore.Protobuf.IMessage
	{
		private System.Collections.Generic.List<uint> __display_fashions = new System.Collections.Generic.List<uint>();
		/// <summary>
		/// Byte count of the packed varints, valid only after CalculateSize. WriteTo writes it as
		/// the length prefix.
		/// </summary>
		private int __display_fashions__packed_size;
		private int _size;

		public System.Collections.Generic.List<uint> display_fashions
		{
			get
			{
				return __display_fashions;
			}
		}

		public bool display_fashionsSpecified
		{
			get
			{
				return __display_fashions.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (display_fashionsSpecified)
			{
				// The whole list gets one tag, and only when the list is non-empty.
				_output.WriteTag(10u);
				_output.WriteLength(__display_fashions__packed_size);
				for (int i = 0; i < __display_fashions.Count; i++)
				{
					_output.WriteUInt32(__display_fashions[i]);
				}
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
					// Wire type 2 means a packed run that ends at the length just read; any other
					// wire type carries a single value.
					if (wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
					{
						int lendisplay_fashions = _input.ReadLength();
						long limitdisplay_fashions = _input.Position + lendisplay_fashions;
						while (_input.Position < limitdisplay_fashions)
						{
							__display_fashions.Add(_input.ReadUInt32());
						}
					}
					else
					{
						__display_fashions.Add(_input.ReadUInt32());
					}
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

			if (display_fashionsSpecified)
			{
				__display_fashions__packed_size = 0;
				for (int i = 0; i < __display_fashions.Count; i++)
				{
					__display_fashions__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(__display_fashions[i]);
				}
				// For ids 1 and 300 the packed size is 1 + 2 = 3, so the field takes 1 + 1 + 3 = 5
				// bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(__display_fashions__packed_size) + __display_fashions__packed_size;
			}

			return _size;
		}
	}
}
