/*
 * Wire message holding a repeated nested field 1, with each element written as tag 10, a length
 * and that element's bytes. The list is never null and counts as present only when it is not
 * empty. CalculateSize sizes every element first, which makes the GetSize values that WriteTo uses
 * current. Parsing appends one new element per occurrence.
 */
namespace TALNEVEX
{
	public sealed class DragonSoulRecord : Onemore.Protobuf.IMessage
	{
		private System.Collections.Generic.List<DragonSoulInfo> __info = new System.Collections.Generic.List<DragonSoulInfo>();
		private int _size;

		public System.Collections.Generic.List<DragonSoulInfo> info
		{
			get
			{
				return __info;
			}
		}

		public bool infoSpecified
		{
			get
			{
				return __info.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (infoSpecified)
			{
				for (int i = 0; i < __info.Count; i++)
				{
					// Tag 10 is field 1 with wire type 2; each element carries its own tag.
					_output.WriteTag(10u);
					_output.WriteLength(__info[i].GetSize());
					__info[i].WriteTo(_output);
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
					var newinfo = new DragonSoulInfo();
					newinfo.InternalReadFrom(_input);
					// Elements are appended in arrival order and are never merged.
					__info.Add(newinfo);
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

			if (infoSpecified)
			{
				for (int i = 0; i < __info.Count; i++)
				{
					int size = __info[i].CalculateSize();
					// Example: elements of 4 and 130 bytes give (1 + 1 + 4) + (1 + 2 + 130) = 139.
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			return _size;
		}
	}
}
