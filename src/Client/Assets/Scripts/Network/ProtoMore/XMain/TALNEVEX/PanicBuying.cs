/*
 * Defines a rank query request that holds one optional unsigned integer, and its response, and
 * converts both to and from the protocol buffer wire format. The response embeds other message
 * types: a repeated list of killdragonrankdata and single RankListLua and RankDataLua values, each
 * written as a tag, a length and the nested bytes. The response's CalculateSize also recomputes
 * every nested size, and WriteTo takes the lengths from the nested GetSize caches, so after any
 * change a fresh CalculateSize on the response has to come before writing. When reading, each
 * nested value is parsed by its own InternalReadFrom, which stops at the end given by its length
 * prefix.
 */
namespace TALNEVEX
{
	/// <summary>
	/// Request with a single optional varint at field 1; with the field unset the message is empty
	/// and its size is 0.
	/// </summary>
	public sealed class QueryRankListLuaArg : Onemore.Protobuf.IMessage
	{
		private uint __rankType = default(uint);
			private bool __rankTypeSpecified;
			public uint rankType { 
				get { return __rankType;  } 
				set { this.__rankType = value; __rankTypeSpecified = true; }
			}
			public bool rankTypeSpecified {
				get {return __rankTypeSpecified; }
				set {__rankTypeSpecified = value; }
			}
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();

            if (rankTypeSpecified) {
				_output.WriteTag(8);
				_output.WriteUInt32(__rankType);
			}
        }
		
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint _tag;
			// Every tag, whatever its value, goes to ReadOneField; the loop ends only when ReadTag
			// yields 0.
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
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field) 
			{ 
				case 1:
				{
					rankType = _input.ReadUInt32();
					break;
				}
				default:
					// Field numbers other than 1 are passed over by wire type, so a message with
					// extra fields still parses and the extras are dropped.
					_input.SkipField(_wire);
					break;
			}
		}
		
		public int GetSize() { return _size; }
		
        public int CalculateSize()
        {
            _size = 0;
            if (rankTypeSpecified) {
				// For rankType 5 this gives 1 tag byte plus 1 value byte, 2 in all; 300 needs 2
				// value bytes, which gives 3.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__rankType);
			}
            return _size;
        }
        private int _size;
	}
	
}


namespace TALNEVEX
{
	/// <summary>
	/// Response whose fields 2, 4 and 5 hold nested messages; for the two single messages, presence
	/// means non-null rather than a flag.
	/// </summary>
	public sealed class QueryRankListLuaRes : Onemore.Protobuf.IMessage
	{
		private ErrorCode __errorcode = default(ErrorCode);
			private bool __errorcodeSpecified;
			public ErrorCode errorcode { 
				get { return __errorcode;  } 
				set { this.__errorcode = value; __errorcodeSpecified = true; }
			}
			public bool errorcodeSpecified {
				get {return __errorcodeSpecified; }
				set {__errorcodeSpecified = value; }
			}
		private System.Collections.Generic.List<killdragonrankdata> __ranklistdata = new System.Collections.Generic.List<killdragonrankdata>();
			public System.Collections.Generic.List<killdragonrankdata> ranklistdata { 
				get { return __ranklistdata; } 
			}
			/// <summary>
			/// The property has no setter, but the list itself can be changed; an empty list counts
			/// as absent and nothing is written for it.
			/// </summary>
			public bool ranklistdataSpecified {
				get { return __ranklistdata.Count > 0; }
			}
		private uint __selfrank = default(uint);
			private bool __selfrankSpecified;
			public uint selfrank { 
				get { return __selfrank;  } 
				set { this.__selfrank = value; __selfrankSpecified = true; }
			}
			public bool selfrankSpecified {
				get {return __selfrankSpecified; }
				set {__selfrankSpecified = value; }
			}
		private RankListLua __ranklist = default(RankListLua);
			public RankListLua ranklist { 
				get { return __ranklist;  } 
				set { this.__ranklist = value; }
			}
			public bool ranklistSpecified {
				get {return __ranklist != null; }
			}
		private RankDataLua __rolerankdata = default(RankDataLua);
			public RankDataLua rolerankdata { 
				get { return __rolerankdata;  } 
				set { this.__rolerankdata = value; }
			}
			public bool rolerankdataSpecified {
				get {return __rolerankdata != null; }
			}
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();

            if (errorcodeSpecified) {
				_output.WriteTag(8);
				_output.WriteEnum((int)__errorcode);
			}
			if (ranklistdataSpecified) {
				// Each element gets its own tag 18 (field 2, length-delimited), then its cached
				// size as the length, then its body; that GetSize is current only if CalculateSize
				// has run since the element last changed.
				for (int _i = 0; _i < __ranklistdata.Count; _i++) {
					_output.WriteTag(18);
					_output.WriteLength(__ranklistdata[_i].GetSize());
					__ranklistdata[_i].WriteTo(_output);
				}
			}
			if (selfrankSpecified) {
				_output.WriteTag(24);
				_output.WriteUInt32(__selfrank);
			}
			if (ranklistSpecified) {
				_output.WriteTag(34);
				_output.WriteLength(__ranklist.GetSize());
				__ranklist.WriteTo(_output);
			}
			if (rolerankdataSpecified) {
				_output.WriteTag(42);
				_output.WriteLength(__rolerankdata.GetSize());
				__rolerankdata.WriteTo(_output);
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
            int field = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
            switch (field) 
			{ 
				case 1:
				{
					errorcode = (ErrorCode)_input.ReadEnum();
					break;
				}
				case 2:
				{
					// Each occurrence of field 2 becomes a new element appended to the list, so
					// reading into a used instance adds to the earlier elements.
					killdragonrankdata _tmp = new killdragonrankdata();
					_tmp.InternalReadFrom(_input);
					ranklistdata.Add(_tmp);
					break;
				}
				case 3:
				{
					selfrank = _input.ReadUInt32();
					break;
				}
				case 4:
				{
					// A second field 4 or 5 is parsed again into the instance already present
					// instead of replacing it.
					if(ranklist == null) ranklist = new RankListLua();
					ranklist.InternalReadFrom(_input);
					break;
				}
				case 5:
				{
					if(rolerankdata == null) rolerankdata = new RankDataLua();
					rolerankdata.InternalReadFrom(_input);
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
            if (errorcodeSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
			}
			if (ranklistdataSpecified) {
				int _head = 0;
				for (int i = 0; i < __ranklistdata.Count; i++) {
					var _element = __ranklistdata[i];
					// Element sizes are recomputed here before GetSize reads them; an element of
					// 10 bytes adds 1 tag byte, 1 length byte and 10, so 12.
					_head += 1 + _element.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(_element.GetSize());
				}
				_size += _head;
			}
			if (selfrankSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__selfrank);
			}
			if (ranklistSpecified) {
				// CalculateSize has to run before GetSize in this sum, and C# evaluates the
				// operands left to right, so it does.
				_size += 1 + __ranklist.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__ranklist.GetSize());
			}
			if (rolerankdataSpecified) {
				_size += 1 + __rolerankdata.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__rolerankdata.GetSize());
			}
            return _size;
        }
        private int _size;
	}
	
}
