/*
 * Holds a repeated list of AuthenticAttr entries, each encoded as protobuf field 1 with a length
 * prefix. WriteTo prefixes each entry with its GetSize value, so it relies on sizes computed
 * beforehand, as CalculateSize computes them for every entry. Decoding appends one entry per
 * occurrence of the field.
 */
namespace TALNEVEX
{
	public sealed class ItemAuthentic : Onemore.Protobuf.IMessage
	{
		private System.Collections.Generic.List<AuthenticAttr> __attrs = new System.Collections.Generic.List<AuthenticAttr>();
		private int _size;

		/// <summary>
		/// Returns the live list; since there is no setter, callers add entries to it directly.
		/// </summary>
		public System.Collections.Generic.List<AuthenticAttr> attrs
		{
			get
			{
				return __attrs;
			}
		}

		public bool attrsSpecified
		{
			get
			{
				// Presence here only means the list is not empty.
				return __attrs.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				CalculateSize();
			}

			if (attrsSpecified)
			{
				for (int i = 0; i < __attrs.Count; i++)
				{
					_output.WriteTag(10u);
					_output.WriteLength(__attrs[i].GetSize());
					__attrs[i].WriteTo(_output);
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
					var newattrs = new AuthenticAttr();
					newattrs.InternalReadFrom(_input);
					// Entries are appended, not replaced, so reading into an instance already in
					// use adds to the entries already there.
					__attrs.Add(newattrs);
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

			if (attrsSpecified)
			{
				for (int i = 0; i < __attrs.Count; i++)
				{
					int size = __attrs[i].CalculateSize();
					// Each entry costs a tag byte, a length prefix and its body; an entry of 6
					// bytes costs 1 + 1 + 6 = 8.
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			return _size;
		}
	}
}
