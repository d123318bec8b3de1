/*
 * Encodes and decodes a message with an optional ErrorCode (field 1) and an optional unsigned task
 * id (field 2). The setters mark each field present. Only present fields are written, counted in
 * the cached size and set by the reader, so a field missing from the input leaves its flag false.
 */
namespace TALNEVEX
{
	public sealed class BattlePassTakeTaskRewardRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error_code;
		private bool __error_codeSpecified;
		public ErrorCode error_code
		{
			get { return __error_code; }
			// Assigning any value, including the enum's zero value, marks the field present so it
			// is written.
			set { __error_code = value; __error_codeSpecified = true; }
		}
		public bool error_codeSpecified
		{
			get { return __error_codeSpecified; }
			set { __error_codeSpecified = value; }
		}
		private uint __task_id;
		private bool __task_idSpecified;
		public uint task_id
		{
			get { return __task_id; }
			set { __task_id = value; __task_idSpecified = true; }
		}
		public bool task_idSpecified
		{
			get { return __task_idSpecified; }
			set { __task_idSpecified = value; }
		}
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}
			if (error_codeSpecified)
			{
				_output.WriteTag(1, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteEnum((int)__error_code);
			}
			if (task_idSpecified)
			{
				_output.WriteTag(2, global::Onemore.Protobuf.WireFormat.WireType.Variant);
				_output.WriteUInt32(__task_id);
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
			switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
			{
			case 1:
				{
					// The varint is cast to ErrorCode without a range check, so numbers with no
					// named member are kept as raw values.
					error_code = (ErrorCode)_input.ReadEnum();
					break;
				}
			case 2:
				{
					task_id = _input.ReadUInt32();
					break;
				}
			default:
				{
					_input.SkipField(_wire_type);
					break;
				}
			}
		}
		
		private int _size;		
		public int GetSize()
		{
			return _size;
		}
		
		public int CalculateSize()
		{
			_size = 0;
			if (error_codeSpecified)
			{
				// One tag byte plus the enum's varint size; an error_code with value 3 adds 1 + 1
				// = 2 bytes.
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__error_code);
			}
			if (task_idSpecified)
			{
				_size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(__task_id);
			}
			return _size;
		}
	}
}
