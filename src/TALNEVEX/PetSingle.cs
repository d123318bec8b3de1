/*
 * Message carrying one optional 64-bit pet id, written as field 1 in a varint when its presence
 * flag is set. Reading goes through the setter, so a decoded id is marked present.
 */
namespace TALNEVEX
{
	public sealed class PetSingle : Onemore.Protobuf.IMessage
	{
		private ulong __petid;
		private bool __petidSpecified;
		/// <summary>
		/// Cached total length. WriteTo recomputes it only while it is zero, which stays true until
		/// CalculateSize runs with the id flagged.
		/// </summary>
		private int _size;

		public ulong petid
		{
			get
			{
				return __petid;
			}
			set
			{
				__petid = value;
				__petidSpecified = true;
			}
		}

		public bool petidSpecified
		{
			get
			{
				return __petidSpecified;
			}
			set
			{
				__petidSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (petidSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt64(__petid);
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
					petid = _input.ReadUInt64();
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

			if (petidSpecified)
			{
				// A 64-bit varint takes 1 to 10 bytes. Petid 1 gives 1 + 1 = 2 bytes, and a value
				// at or above 2^63 gives 1 + 10 = 11.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__petid);
			}

			return _size;
		}
	}
}
