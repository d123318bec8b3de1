/*
 * Wire message holding one optional unsigned field, number 1, which its setter marks present.
 * WriteTo emits tag 8 and the varint only when the field is present, and CalculateSize counts the
 * same bytes and caches them for GetSize. ReadOneField fills the field from a full stream or a
 * length-prefixed nested block, skipping other field numbers.
 */
namespace TALNEVEX
{
	public sealed class EnterSceneData : Onemore.Protobuf.IMessage
	{
		private uint __sceneid;
		private bool __sceneidSpecified;
		private int _size;

		public uint sceneid
		{
			get
			{
				return __sceneid;
			}
			set
			{
				__sceneid = value;
				__sceneidSpecified = true;
			}
		}

		public bool sceneidSpecified
		{
			get
			{
				return __sceneidSpecified;
			}
			set
			{
				__sceneidSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// Runs only when no size is cached; a later change to the field needs an explicit
				// CalculateSize.
				CalculateSize();
			}

			if (sceneidSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__sceneid);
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
					sceneid = _input.ReadUInt32();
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

			if (sceneidSpecified)
			{
				// Example: sceneid 20000 takes a tag byte plus a 3-byte varint, so 4.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneid);
			}

			return _size;
		}
	}
}
