/*
 * Wire message carrying two optional unsigned fields, 1 and 2, that become present when set.
 * WriteTo writes each present field as a tag byte and a varint, and CalculateSize counts the same
 * bytes and caches them. ReadOneField fills the fields during ReadFrom, which reads until a zero
 * tag, or InternalReadFrom, which reads until a length prefix is used up.
 */
namespace TALNEVEX
{
	public sealed class GetActivityTaskAwardArg : Onemore.Protobuf.IMessage
	{
		private uint __actid;
		private bool __actidSpecified;
		private uint __taskid;
		private bool __taskidSpecified;
		private int _size;

		public uint actid
		{
			get
			{
				return __actid;
			}
			set
			{
				__actid = value;
				__actidSpecified = true;
			}
		}

		public bool actidSpecified
		{
			get
			{
				return __actidSpecified;
			}
			set
			{
				// Clearing the flag omits the field from output without resetting the stored
				// number.
				__actidSpecified = value;
			}
		}

		public uint taskid
		{
			get
			{
				return __taskid;
			}
			set
			{
				__taskid = value;
				__taskidSpecified = true;
			}
		}

		public bool taskidSpecified
		{
			get
			{
				return __taskidSpecified;
			}
			set
			{
				__taskidSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// Skipped when a size is already cached, so set both fields before the first size
				// count.
				CalculateSize();
			}

			if (actidSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__actid);
			}
			if (taskidSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__taskid);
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
					actid = _input.ReadUInt32();
					break;
				case 2:
					taskid = _input.ReadUInt32();
					break;
				default:
					// Other field numbers are skipped, not stored.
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

			if (actidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__actid);
			}
			if (taskidSpecified)
			{
				// Example: actid 10 and taskid 128 cost (1 + 1) + (1 + 2) = 5 bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__taskid);
			}

			return _size;
		}
	}
}
