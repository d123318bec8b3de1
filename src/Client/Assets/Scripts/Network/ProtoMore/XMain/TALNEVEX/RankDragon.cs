/*
 * Defines a region request of two optional unsigned integers and its response of an error code and
 * a signed count, and converts both to and from the protocol buffer wire format. Both messages use
 * field numbers 100 and 101, whose tags take two bytes on the wire, so their size sums start from
 * 2 instead of 1. Each setter marks its field present, only present fields are sized and written,
 * and ReadOneField skips any other field number according to its wire type.
 */
namespace TALNEVEX
{
	public sealed class RegionRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __error = default(ErrorCode);
			private bool __errorSpecified;
			public ErrorCode error { 
				get { return __error;  } 
				set { this.__error = value; __errorSpecified = true; }
			}
			public bool errorSpecified {
				get {return __errorSpecified; }
				set {__errorSpecified = value; }
			}
		private int __leftnum = default(int);
			private bool __leftnumSpecified;
			public int leftnum { 
				get { return __leftnum;  } 
				set { this.__leftnum = value; __leftnumSpecified = true; }
			}
			public bool leftnumSpecified {
				get {return __leftnumSpecified; }
				set {__leftnumSpecified = value; }
			}
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            // The size is not needed to write these varints; the call only fills the cache that
            // GetSize returns.
            if (_size == 0)
                CalculateSize();

            if (errorSpecified) {
				// Tag 800 is field 100 shifted left three bits with wire type 0, and 808 is field
				// 101 the same way; both are 128 or more, so neither fits in one varint byte.
				_output.WriteTag(800);
				_output.WriteEnum((int)__error);
			}
			if (leftnumSpecified) {
				_output.WriteTag(808);
				_output.WriteInt32(__leftnum);
			}
        }
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				switch (_tag)
				{
					default:	ReadOneField(_input, _tag);			break;
				}
			}
		}
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
                switch (_tag)
                {
					default:	ReadOneField(_input, _tag);			break;
                }
            }
            
		}


        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType _wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

            switch (Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag)) 
			{ 
				// The cases match field numbers 100 and 101, not the raw tags 800 and 808 that
				// WriteTo emits.
				case 100:
				{
					error = (ErrorCode)_input.ReadEnum();
					break;
				}
				case 101:
				{
					// leftnum is read as a signed 32-bit varint, the counterpart of WriteInt32 in
					// WriteTo.
					leftnum = _input.ReadInt32();
					break;
				}
				default:
					_input.SkipField(_wire);
					break;
			}
		}
		
		public int GetSize() { return _size; }
		
        public int CalculateSize()
        {
            _size = 0;
            if (errorSpecified) {
				// Tag 800 as a varint needs two bytes, hence 2 plus the size of the value itself.
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__error);
			}
			if (leftnumSpecified) {
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeInt32Size(__leftnum);
			}
            return _size;
        }
        private int _size;
	}
	
}


namespace TALNEVEX
{
	/// <summary>
	/// Request naming a region by two ids; either one can be left out, and a request with neither
	/// set has size 0.
	/// </summary>
	public sealed class RegionArg : Onemore.Protobuf.IMessage
	{
		private uint __regionlargeid = default(uint);
			private bool __regionlargeidSpecified;
			public uint regionlargeid { 
				get { return __regionlargeid;  } 
				set { this.__regionlargeid = value; __regionlargeidSpecified = true; }
			}
			public bool regionlargeidSpecified {
				get {return __regionlargeidSpecified; }
				set {__regionlargeidSpecified = value; }
			}
		private uint __regionsmallid = default(uint);
			private bool __regionsmallidSpecified;
			public uint regionsmallid { 
				get { return __regionsmallid;  } 
				set { this.__regionsmallid = value; __regionsmallidSpecified = true; }
			}
			public bool regionsmallidSpecified {
				get {return __regionsmallidSpecified; }
				set {__regionsmallidSpecified = value; }
			}
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();

            if (regionlargeidSpecified) {
				_output.WriteTag(800);
				_output.WriteUInt32(__regionlargeid);
			}
			if (regionsmallidSpecified) {
				_output.WriteTag(808);
				_output.WriteUInt32(__regionsmallid);
			}
        }
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			while ((_tag = _input.ReadTag()) != 0)
			{
				switch (_tag)
				{
					default:	ReadOneField(_input, _tag);			break;
				}
			}
		}
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			int _length = _input.ReadLength();
			long _limit = _input.Position + _length;
			while (_input.Position < _limit)
			{
				uint _tag = _input.ReadTag();
                switch (_tag)
                {
					default:	ReadOneField(_input, _tag);			break;
                }
            }
            
		}


        private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
        {
            Onemore.Protobuf.WireFormat.WireType _wire = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

            switch (Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag)) 
			{ 
				case 100:
				{
					regionlargeid = _input.ReadUInt32();
					break;
				}
				case 101:
				{
					regionsmallid = _input.ReadUInt32();
					break;
				}
				default:
					_input.SkipField(_wire);
					break;
			}
		}
		
		public int GetSize() { return _size; }
		
        public int CalculateSize()
        {
            _size = 0;
            if (regionlargeidSpecified) {
				// For regionlargeid 3 and regionsmallid 200 the sum is 2 + 1 and 2 + 2, so _size
				// is 7.
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__regionlargeid);
			}
			if (regionsmallidSpecified) {
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__regionsmallid);
			}
            return _size;
        }
        private int _size;
	}
	
}
