/*
 * Holds a list of RankData entries and encodes it in protobuf wire format, each entry as a
 * length-prefixed embedded message under field 1. WriteTo takes each prefix from the entry's
 * cached size, which CalculateSize sets, so sizes must be computed before writing.
 */
namespace TALNEVEX
{
	public sealed class RankList : Onemore.Protobuf.IMessage
	{
		private System.Collections.Generic.List<RankData> __RankData = new System.Collections.Generic.List<RankData>();
		private int _size;

		public System.Collections.Generic.List<RankData> RankData
		{
			get
			{
				return __RankData;
			}
		}

		public bool RankDataSpecified
		{
			get
			{
				return __RankData.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// A size cached by an earlier call is kept, so it reflects the entries as they
				// were at that time.
				CalculateSize();
			}

			if (RankDataSpecified)
			{
				for (int i = 0; i < __RankData.Count; i++)
				{
					// Tag 10 is field 1 with wire type 2, length-delimited.
					_output.WriteTag(10u);
					_output.WriteLength(__RankData[i].GetSize());
					__RankData[i].WriteTo(_output);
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
					var newRankData = new RankData();
					newRankData.InternalReadFrom(_input);
					// Entries are appended, so reading into a list that already has entries adds
					// to it.
					__RankData.Add(newRankData);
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

			if (RankDataSpecified)
			{
				for (int i = 0; i < __RankData.Count; i++)
				{
					int size = __RankData[i].CalculateSize();
					// Each entry adds a tag byte, a length varint and its body, so a 5-byte entry
					// adds 1 + 1 + 5 = 7.
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			return _size;
		}
	}
}
