/*
 * Wire reply carrying one optional ErrorCode enum as field 1, written when set as tag 8 followed
 * by the enum's int value as a varint. CalculateSize and WriteTo cover only that field. Parsing
 * from a stream or nested block casts the read int back to ErrorCode and skips other fields.
 */
namespace TALNEVEX
{
	public sealed class GetActivityTaskAwardRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __errorcode;
		private bool __errorcodeSpecified;
		/// <summary>
		/// Holds the last counted size; a value of 0 makes WriteTo recount.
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

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (errorcodeSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)__errorcode);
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
					// The cast accepts any int, including numbers that ErrorCode does not name.
					errorcode = (ErrorCode)_input.ReadEnum();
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

			if (errorcodeSpecified)
			{
				// One tag byte plus the enum's varint, e.g. code 2 costs 2 bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
			}

			return _size;
		}
	}
}
