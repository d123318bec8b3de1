/*
 * Message with one optional enum field, the state type, sent as its int value in a varint under
 * field 1. The setter marks it present, so OutLook_Normal, which is zero, is still written once
 * set.
 */
namespace TALNEVEX
{
	public sealed class OutLookState : Onemore.Protobuf.IMessage
	{
		private OutLookStateType __type;
		/// <summary>
		/// Cleared only by assigning typeSpecified. Once it is false, the type is neither written
		/// nor counted.
		/// </summary>
		private bool __typeSpecified;
		private int _size;

		public OutLookStateType type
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

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (typeSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)__type);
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
					// The decoded int is cast to OutLookStateType, and setting it through the
					// property marks the field present.
					type = (OutLookStateType)_input.ReadEnum();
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

			if (typeSpecified)
			{
				// Tag byte plus enum varint, so OutLook_Fish takes 1 + 1 = 2 bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__type);
			}

			return _size;
		}
	}
}
