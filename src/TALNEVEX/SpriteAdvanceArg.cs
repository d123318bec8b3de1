/*
 * Encodes an optional uid under field 1 and a packed repeated list of ulong costsprites under
 * field 2. CalculateSize stores the packed byte count of the list in a field that WriteTo then
 * writes as the length prefix, so it must run after the list changes and before writing. Reading
 * accepts the list both packed and as single varints.
 */
namespace TALNEVEX
{
	public sealed class SpriteAdvanceArg : Onemore.Protobuf.IMessage
	{
		private ulong __uid;
		private bool __uidSpecified;
		private System.Collections.Generic.List<ulong> __costsprites = new System.Collections.Generic.List<ulong>();
		/// <summary>
		/// Body length of the packed list in bytes, without tag or prefix; only CalculateSize sets
		/// it.
		/// </summary>
		private int __costsprites__packed_size;
		private int _size;

		public ulong uid
		{
			get
			{
				return __uid;
			}
			set
			{
				__uid = value;
				__uidSpecified = true;
			}
		}

		public bool uidSpecified
		{
			get
			{
				return __uidSpecified;
			}
			set
			{
				__uidSpecified = value;
			}
		}

		public System.Collections.Generic.List<ulong> costsprites
		{
			get
			{
				return __costsprites;
			}
		}

		public bool costspritesSpecified
		{
			get
			{
				return __costsprites.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (uidSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt64(__uid);
			}

			if (costspritesSpecified)
			{
				// Tag 18 is field 2, length-delimited: one prefix, then the varints back to back.
				_output.WriteTag(18u);
				_output.WriteLength(__costsprites__packed_size);
				for (int i = 0; i < __costsprites.Count; i++)
				{
					_output.WriteUInt64(__costsprites[i]);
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
					uid = _input.ReadUInt64();
					break;
				case 2:
					// In the packed form, varints are read until the stream reaches the end of the
					// span.
					if (wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited)
					{
						int lencostsprites = _input.ReadLength();
						long limitcostsprites = _input.Position + lencostsprites;
						while (_input.Position < limitcostsprites)
						{
							__costsprites.Add(_input.ReadUInt64());
						}
					}
					else
					{
						// In the unpacked form, each tag carries one varint, which is appended.
						__costsprites.Add(_input.ReadUInt64());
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

			if (uidSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__uid);
			}

			if (costspritesSpecified)
			{
				__costsprites__packed_size = 0;
				for (int i = 0; i < __costsprites.Count; i++)
				{
					__costsprites__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt64Size(__costsprites[i]);
				}
				// For costsprites {1, 300} the packed size is 1 + 2 = 3, so the field adds 1 + 1 +
				// 3 = 5.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(__costsprites__packed_size) + __costsprites__packed_size;
			}

			return _size;
		}
	}
}
