/*
 * Defines a card request of two optional unsigned integers, and a response carrying an error code,
 * a repeated list of ItemInfomation messages and eight more optional scalar fields; both are
 * converted to and from the protocol buffer wire format. Setters mark scalars present, and the
 * list counts as present when it has elements; only present fields are sized and written, in field
 * order. Each list element is written as tag 18, its cached size and its body. The response's
 * CalculateSize refreshes those element sizes, but WriteTo calls it only while the cached _size is
 * 0. Reading hands every tag to ReadOneField, which skips field numbers it does not know.
 */
namespace TALNEVEX
{
	/// <summary>
	/// Request with two optional varint fields, 1 and 2; a field counts only once its setter or
	/// Specified flag has marked it.
	/// </summary>
	public sealed class HuanleCardRequestArg : Onemore.Protobuf.IMessage
	{
		private uint __request = default(uint);
			private bool __requestSpecified;
			public uint request { 
				get { return __request;  } 
				set { this.__request = value; __requestSpecified = true; }
			}
			public bool requestSpecified {
				get {return __requestSpecified; }
				set {__requestSpecified = value; }
			}
		private uint __index = default(uint);
			private bool __indexSpecified;
			public uint index { 
				get { return __index;  } 
				set { this.__index = value; __indexSpecified = true; }
			}
			public bool indexSpecified {
				get {return __indexSpecified; }
				set {__indexSpecified = value; }
			}
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            // With no field set the size stays 0, so CalculateSize runs on every WriteTo call; it
            // returns at once and nothing is written.
            if (_size == 0)
                CalculateSize();

            if (requestSpecified) {
				_output.WriteTag(8);
				_output.WriteUInt32(__request);
			}
			if (indexSpecified) {
				_output.WriteTag(16);
				_output.WriteUInt32(__index);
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
			// The length prefix bounds this read, so when the request is nested in another message
			// the reader stops at its end and leaves the rest to the caller.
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
				case 1:
				{
					request = _input.ReadUInt32();
					break;
				}
				case 2:
				{
					index = _input.ReadUInt32();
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
            if (requestSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__request);
			}
			if (indexSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__index);
			}
            return _size;
        }
        private int _size;
	}
	
}


namespace TALNEVEX
{
	/// <summary>
	/// Response holding an error code at field 1, a list of nested item messages at field 2 and
	/// optional varint or bool values at fields 3 to 10.
	/// </summary>
	public sealed class HuanleCardRequestRes : Onemore.Protobuf.IMessage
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
		private System.Collections.Generic.List<ItemInfomation> __item = new System.Collections.Generic.List<ItemInfomation>();
			public System.Collections.Generic.List<ItemInfomation> item { 
				get { return __item; } 
			}
			/// <summary>
			/// The list has no setter and no flag; it is present exactly when it holds at least one
			/// element.
			/// </summary>
			public bool itemSpecified {
				get { return __item.Count > 0; }
			}
		private uint __lucky = default(uint);
			private bool __luckySpecified;
			public uint lucky { 
				get { return __lucky;  } 
				set { this.__lucky = value; __luckySpecified = true; }
			}
			public bool luckySpecified {
				get {return __luckySpecified; }
				set {__luckySpecified = value; }
			}
		private uint __luckytimes = default(uint);
			private bool __luckytimesSpecified;
			public uint luckytimes { 
				get { return __luckytimes;  } 
				set { this.__luckytimes = value; __luckytimesSpecified = true; }
			}
			public bool luckytimesSpecified {
				get {return __luckytimesSpecified; }
				set {__luckytimesSpecified = value; }
			}
		private uint __point = default(uint);
			private bool __pointSpecified;
			public uint point { 
				get { return __point;  } 
				set { this.__point = value; __pointSpecified = true; }
			}
			public bool pointSpecified {
				get {return __pointSpecified; }
				set {__pointSpecified = value; }
			}
		private uint __dailypoint = default(uint);
			private bool __dailypointSpecified;
			public uint dailypoint { 
				get { return __dailypoint;  } 
				set { this.__dailypoint = value; __dailypointSpecified = true; }
			}
			public bool dailypointSpecified {
				get {return __dailypointSpecified; }
				set {__dailypointSpecified = value; }
			}
		private bool __isdisplay = default(bool);
			private bool __isdisplaySpecified;
			public bool isdisplay { 
				get { return __isdisplay;  } 
				// Setting isdisplay to false still marks it present, so a false value is written;
				// only setting isdisplaySpecified to false leaves it out.
				set { this.__isdisplay = value; __isdisplaySpecified = true; }
			}
			public bool isdisplaySpecified {
				get {return __isdisplaySpecified; }
				set {__isdisplaySpecified = value; }
			}
		private uint __selectnum = default(uint);
			private bool __selectnumSpecified;
			public uint selectnum { 
				get { return __selectnum;  } 
				set { this.__selectnum = value; __selectnumSpecified = true; }
			}
			public bool selectnumSpecified {
				get {return __selectnumSpecified; }
				set {__selectnumSpecified = value; }
			}
		private uint __itemid = default(uint);
			private bool __itemidSpecified;
			public uint itemid { 
				get { return __itemid;  } 
				set { this.__itemid = value; __itemidSpecified = true; }
			}
			public bool itemidSpecified {
				get {return __itemidSpecified; }
				set {__itemidSpecified = value; }
			}
		private uint __itemcount = default(uint);
			private bool __itemcountSpecified;
			public uint itemcount { 
				get { return __itemcount;  } 
				set { this.__itemcount = value; __itemcountSpecified = true; }
			}
			public bool itemcountSpecified {
				get {return __itemcountSpecified; }
				set {__itemcountSpecified = value; }
			}
        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
                CalculateSize();

            if (errorSpecified) {
				_output.WriteTag(8);
				_output.WriteEnum((int)__error);
			}
			if (itemSpecified) {
				// Field 2 is not packed: each element gets its own tag 18, then the length from
				// its GetSize, then its body, so that size must come from a CalculateSize run
				// after the element last changed.
				for (int _i = 0; _i < __item.Count; _i++) {
					_output.WriteTag(18);
					_output.WriteLength(__item[_i].GetSize());
					__item[_i].WriteTo(_output);
				}
			}
			if (luckySpecified) {
				_output.WriteTag(24);
				_output.WriteUInt32(__lucky);
			}
			if (luckytimesSpecified) {
				// Each tag here is the field number times 8 with wire type 0: 32 is field 4 and 80
				// is field 10, all below 128 and so one byte long.
				_output.WriteTag(32);
				_output.WriteUInt32(__luckytimes);
			}
			if (pointSpecified) {
				_output.WriteTag(40);
				_output.WriteUInt32(__point);
			}
			if (dailypointSpecified) {
				_output.WriteTag(48);
				_output.WriteUInt32(__dailypoint);
			}
			if (isdisplaySpecified) {
				_output.WriteTag(56);
				// The bool goes out as a varint, matching ReadBool for field 7 in ReadOneField.
				_output.WriteBool(__isdisplay);
			}
			if (selectnumSpecified) {
				_output.WriteTag(64);
				_output.WriteUInt32(__selectnum);
			}
			if (itemidSpecified) {
				_output.WriteTag(72);
				_output.WriteUInt32(__itemid);
			}
			if (itemcountSpecified) {
				_output.WriteTag(80);
				_output.WriteUInt32(__itemcount);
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
					error = (ErrorCode)_input.ReadEnum();
					break;
				}
				case 2:
				{
					// A fresh ItemInfomation is parsed from its own length prefix for each
					// occurrence of field 2 and appended, so reading into a used response extends
					// the old list.
					ItemInfomation _tmp = new ItemInfomation();
					_tmp.InternalReadFrom(_input);
					item.Add(_tmp);
					break;
				}
				case 3:
				{
					lucky = _input.ReadUInt32();
					break;
				}
				case 4:
				{
					luckytimes = _input.ReadUInt32();
					break;
				}
				case 5:
				{
					point = _input.ReadUInt32();
					break;
				}
				case 6:
				{
					dailypoint = _input.ReadUInt32();
					break;
				}
				case 7:
				{
					isdisplay = _input.ReadBool();
					break;
				}
				case 8:
				{
					selectnum = _input.ReadUInt32();
					break;
				}
				case 9:
				{
					itemid = _input.ReadUInt32();
					break;
				}
				case 10:
				{
					itemcount = _input.ReadUInt32();
					break;
				}
				default:
					// Unknown field numbers are passed over by wire type, and fields already read
					// keep their values.
					_input.SkipField(_wire);
					break;
			}
		}
		
		public int GetSize() { return _size; }
		
        public int CalculateSize()
        {
            // The sum restarts from 0 on each call, so repeated calls give the same total for
            // unchanged data.
            _size = 0;
            if (errorSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__error);
			}
			if (itemSpecified) {
				int _head = 0;
				for (int i = 0; i < __item.Count; i++) {
					var _element = __item[i];
					// Each element's CalculateSize runs before its GetSize is read in this sum; an
					// item of 6 bytes costs 1 tag byte, 1 length byte and 6, 8 in all.
					_head += 1 + _element.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(_element.GetSize());
				}
				_size += _head;
			}
			if (luckySpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__lucky);
			}
			if (luckytimesSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__luckytimes);
			}
			if (pointSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__point);
			}
			if (dailypointSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__dailypoint);
			}
			if (isdisplaySpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isdisplay);
			}
			if (selectnumSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__selectnum);
			}
			if (itemidSpecified) {
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemid);
			}
			if (itemcountSpecified) {
				// With only itemid 7 and itemcount 3 set, each costs 1 tag byte plus 1 value byte,
				// so the total is 2 + 2 = 4.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemcount);
			}
            return _size;
        }
        private int _size;
	}
	
}
