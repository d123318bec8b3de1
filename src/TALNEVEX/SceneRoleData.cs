/*
 * Carries two optional varint fields, roleid under field 1 and profession under field 2, each with
 * a flag that decides whether it is written. Setting a value sets its flag, so even 0 is sent once
 * assigned; clearing the flag keeps the value but drops it from output.
 */
namespace TALNEVEX
{
	// Another role that comes into the scene or goes from it: its id, and its profession (its look).
	public sealed class SceneRoleData : Onemore.Protobuf.IMessage
	{
		private ulong __roleid;
		private bool __roleidSpecified;
		private uint __profession;
		private bool __professionSpecified;
		private int _size;

		public ulong roleid
		{
			get
			{
				return __roleid;
			}
			set
			{
				__roleid = value;
				__roleidSpecified = true;
			}
		}

		public bool roleidSpecified
		{
			get
			{
				return __roleidSpecified;
			}
			set
			{
				__roleidSpecified = value;
			}
		}

		public uint profession
		{
			get
			{
				return __profession;
			}
			set
			{
				__profession = value;
				__professionSpecified = true;
			}
		}

		public bool professionSpecified
		{
			get
			{
				return __professionSpecified;
			}
			set
			{
				__professionSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (roleidSpecified)
			{
				// Tags 8 and 16 are fields 1 and 2 with wire type 0, varint.
				_output.WriteTag(8u);
				_output.WriteUInt64(__roleid);
			}

			if (professionSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__profession);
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
			// An embedded copy reads its length prefix first and stops at the end of that span,
			// whereas ReadFrom runs until ReadTag returns 0.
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
					// If the same field number appears again, the later value overwrites the
					// earlier one.
					roleid = _input.ReadUInt64();
					break;
				case 2:
					profession = _input.ReadUInt32();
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

			if (roleidSpecified)
			{
				// The field adds a tag byte plus the varint, so roleid 300 takes 2 bytes and adds
				// 3.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__roleid);
			}

			if (professionSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__profession);
			}

			return _size;
		}
	}
}
