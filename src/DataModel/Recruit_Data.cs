/*
 * A message with no fields: every incoming field is skipped by its wire type and nothing is
 * written, so its encoded size is always zero.
 */
namespace TALNEVEX
{
	public sealed class RecruitMailData : Onemore.Protobuf.IMessage
	{
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
		}
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				ReadOneField(_input, _tag);
			}
		}
		
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var _length = _input.ReadLength();
			var _p = _input.Position + _length;
			while (_input.Position < _p)
			{
				uint _tag = _input.ReadTag();
				ReadOneField(_input, _tag);
			}
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var _wire_type = global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			var _field_number = global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			_input.SkipField(_wire_type);
		}
		
		private int _size;		
		public int GetSize()
		{
			return _size;
		}
		
		/// <summary>
		/// Always returns zero, so WriteTo's zero check calls this on every write, with the same
		/// result each time.
		/// </summary>
		public int CalculateSize()
		{
			_size = 0;
			return _size;
		}
	}
}
