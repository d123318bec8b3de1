/*
 * Wire message with a single optional unsigned field, number 1, that counts as present after its
 * setter runs or its flag is raised directly. Only a present field is sized and written. ReadFrom
 * reads tags until a zero tag and InternalReadFrom until a length prefix is used up. Both pass
 * each tag to ReadOneField, which skips unknown fields by wire type.
 */
namespace TALNEVEX
{
	public sealed class EnterSceneReq : Onemore.Protobuf.IMessage
	{
		private uint __sceneID;
		private bool __sceneIDSpecified;
		private int _size;

		public uint sceneID
		{
			get
			{
				return __sceneID;
			}
			set
			{
				__sceneID = value;
				__sceneIDSpecified = true;
			}
		}

		public bool sceneIDSpecified
		{
			get
			{
				return __sceneIDSpecified;
			}
			set
			{
				// Raising the flag without setting a value sends 0.
				__sceneIDSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (sceneIDSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__sceneID);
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
					sceneID = _input.ReadUInt32();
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

			if (sceneIDSpecified)
			{
				// Example: sceneID 100 costs 1 tag byte + 1 varint byte = 2.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneID);
			}

			return _size;
		}
	}
}
