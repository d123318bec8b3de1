/*
 * Defines protocol-buffer-style message classes that turn a few game values into bytes and back
 * through the Onemore.Protobuf streams. Each scalar field has a backing value and a Specified
 * flag; the property setter raises the flag, and only flagged fields are written or counted. Lists
 * and nested messages count as present when the list is non-empty or the reference is non-null.
 * CalculateSize must run before WriteTo for any message whose fields changed, because WriteTo
 * recomputes only when the cached size is zero, and nested length prefixes and packed lengths come
 * from cached values. ReadFrom reads a whole stream, while InternalReadFrom reads one
 * length-prefixed nested message; both hand each tag to ReadOneField, which skips unknown field
 * numbers.
 */
namespace TALNEVEX
{
    /// <summary>
    /// Two optional unsigned fields, field 1 and field 2, both encoded as varints.
    /// </summary>
    public sealed class RandomGuildBossArg : Onemore.Protobuf.IMessage
	{
	    /// <summary>
	    /// Each value is paired with a Specified flag; the value alone cannot tell an unset field
	    /// from one set to 0.
	    /// </summary>
	    private uint __request;
        private bool __requestSpecified;
        private uint __sceneID;
        private bool __sceneIDSpecified;
		/// <summary>
		/// Cached byte count from the last CalculateSize call; 0 means either never computed or no
		/// field specified.
		/// </summary>
		private int _size;

		/// <summary>
		/// Assigning any value, including 0, marks the field specified, so it will be written.
		/// </summary>
		public uint request
		{
			get
			{
				return __request;
			}
			set
			{
				__request = value;
				__requestSpecified = true;
			}
		}
		
		/// <summary>
		/// Clearing this flag drops the field from output and size while the stored value stays as
		/// it was.
		/// </summary>
		public bool requestSpecified
		{
			get
			{
				return __requestSpecified;
			}
			set
			{
				__requestSpecified = value;
			}
		}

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
				__sceneIDSpecified = value;
			}
		}

		/// <summary>
		/// Writes the fields in field-number order with no length prefix of its own. A parent
		/// writes that prefix from GetSize, so the size must be current before this call.
		/// </summary>
		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			// Recomputes only when nothing is cached. If fields changed after an earlier nonzero
			// size, the caller must call CalculateSize itself.
			if (_size == 0) {
				CalculateSize();
			}
	
			if (requestSpecified)
			{
				// Tag 8 is field 1 shifted left by 3 with wire type 0 (varint).
				_output.WriteTag(8u);
				_output.WriteUInt32(__request);
			}
	
			if (sceneIDSpecified)
			{
				// Tag 16 is field 2 with wire type 0.
				_output.WriteTag(16u);
				_output.WriteUInt32(__sceneID);
			}
		}

		/// <summary>
		/// Reads top-level fields until ReadTag returns 0. Values are merged into this instance:
		/// fields present in the stream overwrite existing ones, and absent fields keep their old
		/// values and flags.
		/// </summary>
		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		/// <summary>
		/// Reads a nested copy of this message. It first reads the length prefix, then reads fields
		/// until the stream position reaches start plus length, so the parent's following fields
		/// are left unread.
		/// </summary>
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		/// <summary>
		/// Chooses a field by its number alone. The wire type is used only to skip fields this
		/// class does not know.
		/// </summary>
		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 1:
					// Goes through the property so the Specified flag is set.
					request = _input.ReadUInt32();
					break;
				case 2:
					sceneID = _input.ReadUInt32();
					break;
				default:
					// Unknown field numbers are skipped by wire type, so newer senders with extra
					// fields can still be read.
					_input.SkipField(wireType);
					break;
			}
		}

		/// <summary>
		/// Returns the cached value without recomputing; it is stale or 0 until CalculateSize has
		/// run after the last change.
		/// </summary>
		public int GetSize()
		{
			return _size;
		}

		/// <summary>
		/// Counts one tag byte plus the varint size for each specified field. For example, request
		/// = 5 and sceneID = 300 give 1+1 + 1+2 = 5 bytes.
		/// </summary>
		public int CalculateSize() 
		{
			_size = 0;
			if (requestSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__request);
			}

			if (sceneIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__sceneID);
			}

			return _size;
		}
	}

    /// <summary>
    /// Reply carrying an ErrorCode in field 1 and an unsigned count in field 2.
    /// </summary>
    public sealed class RandomGuildBossRes : Onemore.Protobuf.IMessage
    {
        private ErrorCode __errorcode;
        private bool __errorcodeSpecified;
        private uint __lefttime;
        private bool __lefttimeSpecified;
        private int _size;

        public ErrorCode errorcode
        {
            get
            {
                return __errorcode;
            }
            set
            {
                __errorcode = value;
                __errorcodeSpecified = true;
            }
        }

        public bool errorcodeSpecified
        {
            get
            {
                return __errorcodeSpecified;
            }
            set
            {
                __errorcodeSpecified = value;
            }
        }
        public uint lefttime
        {
            get
            {
                return __lefttime;
            }
            set
            {
                __lefttime = value;
                __lefttimeSpecified = true;
            }
        }

        public bool lefttimeSpecified
        {
            get
            {
                return __lefttimeSpecified;
            }
            set
            {
                __lefttimeSpecified = value;
            }
        }

        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }

            if (errorcodeSpecified)
            {
                _output.WriteTag(8u);
                // The enum is written as its int value; ReadOneField casts it back, so values
                // missing from ErrorCode still round-trip as raw numbers.
                _output.WriteEnum((int)__errorcode);
            }

            if (lefttimeSpecified)
            {
                _output.WriteTag(16u);
                _output.WriteUInt32(__lefttime);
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
                    // Casts the raw enum number to ErrorCode without checking whether it is a
                    // declared member.
                    errorcode = (ErrorCode)_input.ReadEnum();
                    break;
                case 2:
                    lefttime = _input.ReadUInt32();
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
            if (errorcodeSpecified)
            {
                // Counts the tag byte plus the varint size of the enum's int value.
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
            }

            if (lefttimeSpecified)
            {
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__lefttime);
            }

            return _size;
        }
    }

    /// <summary>
    /// Carries a single optional boolean in field 1.
    /// </summary>
    public sealed class RandomGuildBossData : Onemore.Protobuf.IMessage
    {
        private bool __isdead;
        private bool __isdeadSpecified;
        private int _size;

        public bool isdead
        {
            get
            {
                return __isdead;
            }
            set
            {
                __isdead = value;
                __isdeadSpecified = true;
            }
        }

        public bool isdeadSpecified
        {
            get
            {
                return __isdeadSpecified;
            }
            set
            {
                __isdeadSpecified = value;
            }
        }

        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }

            // Specified and value are independent: isdead = false is still written when flagged,
            // while an unflagged field writes nothing.
            if (isdeadSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteBool(__isdead);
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
                    isdead = _input.ReadBool();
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
            if (isdeadSpecified)
            {
                // A bool is one varint byte, so a specified field adds 2 bytes in total.
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isdead);
            }

            return _size;
        }
    }

    /// <summary>
    /// Three optional unsigned fields numbered 1 to 3, all varints.
    /// </summary>
    public sealed class NSelectOneArg : Onemore.Protobuf.IMessage
	{
	    private uint __packID;
        private bool __packIDSpecified;
        private uint __giveItemID;
        private bool __giveItemIDSpecified;
        private uint __packNum;
        private bool __packNumSpecified;
		private int _size;

		public uint packID
		{
			get
			{
				return __packID;
			}
			set
			{
				__packID = value;
				__packIDSpecified = true;
			}
		}
		
		public bool packIDSpecified
		{
			get
			{
				return __packIDSpecified;
			}
			set
			{
				__packIDSpecified = value;
			}
		}

		public uint giveItemID
		{
			get
			{
				return __giveItemID;
			}
			set
			{
				__giveItemID = value;
				__giveItemIDSpecified = true;
			}
		}
		
		public bool giveItemIDSpecified
		{
			get
			{
				return __giveItemIDSpecified;
			}
			set
			{
				__giveItemIDSpecified = value;
			}
		}

		public uint packNum
		{
			get
			{
				return __packNum;
			}
			set
			{
				__packNum = value;
				__packNumSpecified = true;
			}
		}
		
		public bool packNumSpecified
		{
			get
			{
				return __packNumSpecified;
			}
			set
			{
				__packNumSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0) {
				CalculateSize();
			}
	
			if (packIDSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__packID);
			}
	
			if (giveItemIDSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__giveItemID);
			}
	
			if (packNumSpecified)
			{
				// Tag 24 is field 3 with wire type 0.
				_output.WriteTag(24u);
				_output.WriteUInt32(__packNum);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 1:
					packID = _input.ReadUInt32();
					break;
				case 2:
					giveItemID = _input.ReadUInt32();
					break;
				case 3:
					packNum = _input.ReadUInt32();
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
			if (packIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__packID);
			}

			if (giveItemIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__giveItemID);
			}

			if (packNumSpecified)
			{
				// With all three fields set to values under 128, the total is 3 × (1 + 1) = 6
				// bytes.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__packNum);
			}

			return _size;
		}
	}

    /// <summary>
    /// Reply with a single ErrorCode in field 1.
    /// </summary>
    public sealed class NSelectOneRes : Onemore.Protobuf.IMessage
	{
	    private ErrorCode __result;
        private bool __resultSpecified;
		private int _size;

		public ErrorCode result
		{
			get
			{
				return __result;
			}
			set
			{
				__result = value;
				__resultSpecified = true;
			}
		}
		
		public bool resultSpecified
		{
			get
			{
				return __resultSpecified;
			}
			set
			{
				__resultSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0) {
				CalculateSize();
			}
	
			if (resultSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)__result);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 1:
					result = (ErrorCode)_input.ReadEnum();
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
			if (resultSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__result);
			}

			return _size;
		}
	}

    /// <summary>
    /// Holds an optional unsigned field 1 and a repeated nested EquipStuntInfo field 2. Each
    /// element is written as its own length-prefixed entry.
    /// </summary>
    public sealed class EquipStuntList : Onemore.Protobuf.IMessage
	{
	    private uint __chooseStuntType;
        private bool __chooseStuntTypeSpecified;
        /// <summary>
        /// The list is created once and exposed through a getter only; callers add to it or clear
        /// it in place.
        /// </summary>
        private global::System.Collections.Generic.List<EquipStuntInfo> __equipStuntInfo = new global::System.Collections.Generic.List<EquipStuntInfo>();
		private int _size;

		public uint chooseStuntType
		{
			get
			{
				return __chooseStuntType;
			}
			set
			{
				__chooseStuntType = value;
				__chooseStuntTypeSpecified = true;
			}
		}
		
		public bool chooseStuntTypeSpecified
		{
			get
			{
				return __chooseStuntTypeSpecified;
			}
			set
			{
				__chooseStuntTypeSpecified = value;
			}
		}

		public global::System.Collections.Generic.List<EquipStuntInfo> equipStuntInfo
		{
			get {return __equipStuntInfo;}
		}

		/// <summary>
		/// Derived from the list count and has no setter; an empty list is never written.
		/// </summary>
		public bool equipStuntInfoSpecified
		{
		    get { return __equipStuntInfo.Count > 0; }
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0) {
				CalculateSize();
			}
	
			if (chooseStuntTypeSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__chooseStuntType);
			}
	
			if (equipStuntInfoSpecified)
			{
				for (int i = 0; i < __equipStuntInfo.Count; i++)
				{
					// Tag 18 is field 2 with wire type 2 (length-delimited). It is repeated once
					// per element instead of being packed.
					_output.WriteTag(18u);
					// The length prefix uses the child's cached size, which is only correct if
					// this message's CalculateSize ran after the child last changed.
					_output.WriteLength(__equipStuntInfo[i].GetSize());
       				__equipStuntInfo[i].WriteTo(_output);
				}
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 1:
					chooseStuntType = _input.ReadUInt32();
					break;
				case 2:
					// Each occurrence of field 2 appends a new element, so reading the same data
					// twice into one instance duplicates the list.
					var newValue = new EquipStuntInfo();
					// Uses the nested reader so it stops at the element's length and leaves this
					// message's remaining fields in the stream.
					newValue.InternalReadFrom(_input);
					equipStuntInfo.Add(newValue);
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
			if (chooseStuntTypeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__chooseStuntType);
			}

			if (equipStuntInfoSpecified)
			{
				var messageSize = 0;
				for (int i = 0; i < __equipStuntInfo.Count; i++)
				{
					var message = __equipStuntInfo[i];
 				    // C# evaluates operands left to right, so the child's CalculateSize refreshes
 				    // its cache before GetSize sizes the prefix. For example, a child of 6 bytes
 				    // adds 1 + 6 + 1 = 8.
 				    messageSize += 1 + message.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(message.GetSize());
				}

				_size += messageSize;
			}

			return _size;
		}
	}

    /// <summary>
    /// Three optional unsigned fields numbered 1 to 3. It is used as a repeated element of
    /// EquipStuntList, so InternalReadFrom is its usual entry point.
    /// </summary>
    public sealed class EquipStuntInfo : Onemore.Protobuf.IMessage
	{
	    private uint __buffID;
        private bool __buffIDSpecified;
        private uint __buffLevel;
        private bool __buffLevelSpecified;
        private uint __stuntType;
        private bool __stuntTypeSpecified;
		private int _size;

		public uint buffID
		{
			get
			{
				return __buffID;
			}
			set
			{
				__buffID = value;
				__buffIDSpecified = true;
			}
		}
		
		public bool buffIDSpecified
		{
			get
			{
				return __buffIDSpecified;
			}
			set
			{
				__buffIDSpecified = value;
			}
		}

		public uint buffLevel
		{
			get
			{
				return __buffLevel;
			}
			set
			{
				__buffLevel = value;
				__buffLevelSpecified = true;
			}
		}
		
		public bool buffLevelSpecified
		{
			get
			{
				return __buffLevelSpecified;
			}
			set
			{
				__buffLevelSpecified = value;
			}
		}

		public uint stuntType
		{
			get
			{
				return __stuntType;
			}
			set
			{
				__stuntType = value;
				__stuntTypeSpecified = true;
			}
		}
		
		public bool stuntTypeSpecified
		{
			get
			{
				return __stuntTypeSpecified;
			}
			set
			{
				__stuntTypeSpecified = value;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0) {
				CalculateSize();
			}
	
			if (buffIDSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteUInt32(__buffID);
			}
	
			if (buffLevelSpecified)
			{
				_output.WriteTag(16u);
				_output.WriteUInt32(__buffLevel);
			}
	
			if (stuntTypeSpecified)
			{
				_output.WriteTag(24u);
				_output.WriteUInt32(__stuntType);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 1:
					buffID = _input.ReadUInt32();
					break;
				case 2:
					buffLevel = _input.ReadUInt32();
					break;
				case 3:
					stuntType = _input.ReadUInt32();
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
			if (buffIDSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__buffID);
			}

			if (buffLevelSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__buffLevel);
			}

			if (stuntTypeSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__stuntType);
			}

			return _size;
		}
	}

    /// <summary>
    /// Three optional fields: unsigned 32-bit fields 1 and 3, and an unsigned 64-bit field 2.
    /// </summary>
    public sealed class FollowerAppearance : Onemore.Protobuf.IMessage
    {
        private uint __enemyid;
        private bool __enemyidSpecified;
        private ulong __masteruid;
        private bool __masteruidSpecified;
        private uint __monsterstar;
        private bool __monsterstarSpecified;
        private int _size;

        public uint enemyid
        {
            get
            {
                return __enemyid;
            }
            set
            {
                __enemyid = value;
                __enemyidSpecified = true;
            }
        }

        public bool enemyidSpecified
        {
            get
            {
                return __enemyidSpecified;
            }
            set
            {
                __enemyidSpecified = value;
            }
        }

        public ulong masteruid
        {
            get
            {
                return __masteruid;
            }
            set
            {
                __masteruid = value;
                __masteruidSpecified = true;
            }
        }

        public bool masteruidSpecified
        {
            get
            {
                return __masteruidSpecified;
            }
            set
            {
                __masteruidSpecified = value;
            }
        }

        public uint monsterstar
        {
            get
            {
                return __monsterstar;
            }
            set
            {
                __monsterstar = value;
                __monsterstarSpecified = true;
            }
        }

        public bool monsterstarSpecified
        {
            get
            {
                return __monsterstarSpecified;
            }
            set
            {
                __monsterstarSpecified = value;
            }
        }

        public void WriteTo(Onemore.Protobuf.OutputStream _output)
        {
            if (_size == 0)
            {
                CalculateSize();
            }

            if (enemyidSpecified)
            {
                _output.WriteTag(8u);
                _output.WriteUInt32(__enemyid);
            }

            if (masteruidSpecified)
            {
                _output.WriteTag(16u);
                // Field 2 is a 64-bit varint, so it can take up to twice as many bytes as the
                // 32-bit fields.
                _output.WriteUInt64(__masteruid);
            }

            if (monsterstarSpecified)
            {
                _output.WriteTag(24u);
                _output.WriteUInt32(__monsterstar);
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
                    enemyid = _input.ReadUInt32();
                    break;
                case 2:
                    masteruid = _input.ReadUInt64();
                    break;
                case 3:
                    monsterstar = _input.ReadUInt32();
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
            if (enemyidSpecified)
            {
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__enemyid);
            }

            if (masteruidSpecified)
            {
                // The 64-bit size helper is used here to match WriteUInt64 in WriteTo.
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(__masteruid);
            }

            if (monsterstarSpecified)
            {
                _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__monsterstar);
            }

            return _size;
        }
    }

    /// <summary>
    /// Mixes nested messages, a bool and two packed unsigned lists, using field numbers 100 to 105.
    /// Because these numbers are above 15, every tag takes two varint bytes, which is why the size
    /// code adds 2 instead of 1 per field.
    /// </summary>
    public sealed class UnitAppearanceCharm : Onemore.Protobuf.IMessage
	{
	    /// <summary>
	    /// Nested messages have no Specified flag; null means absent, and assigning null removes
	    /// the field from output.
	    /// </summary>
	    private PetSingle __pet;
        private bool __ride;
        private bool __rideSpecified;
        private global::System.Collections.Generic.List<uint> __selffashion = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Byte count of the packed list body, set only by CalculateSize and read by WriteTo for
        /// the length prefix.
        /// </summary>
        private int __selffashion__packed_size;
        private SpriteInfo __selfsprite;
        private global::System.Collections.Generic.List<uint> __marriagefashion = new global::System.Collections.Generic.List<uint>();
        private int __marriagefashion__packed_size;
        private SpriteInfo __marriagesprite;
		private int _size;

		public PetSingle pet
		{
			get
			{
				return __pet;
			}
			set
			{
				__pet = value;
			}
		}
		
		/// <summary>
		/// Derived from the reference, so there is no setter; set pet to null to omit it.
		/// </summary>
		public bool petSpecified
		{
			get { return __pet != null; }
		}

		public bool ride
		{
			get
			{
				return __ride;
			}
			set
			{
				__ride = value;
				__rideSpecified = true;
			}
		}
		
		public bool rideSpecified
		{
			get
			{
				return __rideSpecified;
			}
			set
			{
				__rideSpecified = value;
			}
		}

		public global::System.Collections.Generic.List<uint> selffashion
		{
			get {return __selffashion;}
		}

		public bool selffashionSpecified
		{
		    get { return __selffashion.Count > 0; }
		}
		public SpriteInfo selfsprite
		{
			get
			{
				return __selfsprite;
			}
			set
			{
				__selfsprite = value;
			}
		}
		
		public bool selfspriteSpecified
		{
			get { return __selfsprite != null; }
		}

		public global::System.Collections.Generic.List<uint> marriagefashion
		{
			get {return __marriagefashion;}
		}

		public bool marriagefashionSpecified
		{
		    get { return __marriagefashion.Count > 0; }
		}
		public SpriteInfo marriagesprite
		{
			get
			{
				return __marriagesprite;
			}
			set
			{
				__marriagesprite = value;
			}
		}
		
		public bool marriagespriteSpecified
		{
			get { return __marriagesprite != null; }
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0) {
				CalculateSize();
			}
	
			if (petSpecified)
			{
				// Tag 802 is field 100 shifted left by 3 plus wire type 2; as a varint it takes
				// two bytes.
				_output.WriteTag(802u);
				_output.WriteLength(__pet.GetSize());
                __pet.WriteTo(_output);
			}

			if (rideSpecified)
			{
				// Tag 808 is field 101 with wire type 0.
				_output.WriteTag(808u);
				_output.WriteBool(__ride);
			}
	
			if (selffashionSpecified)
			{
			    // Packed encoding: one tag 818 (field 102, wire type 2), then the body length,
			    // then the raw varints with no tags between them.
			    _output.WriteTag(818u);
			    // The length comes from the cached packed size, so CalculateSize must have run
			    // after the list last changed, or the prefix will not match the values written
			    // after it.
			    _output.WriteLength(__selffashion__packed_size);
                for (int i = 0; i < __selffashion.Count; i++)
                {
                    _output.WriteUInt32(__selffashion[i]);
                }
			}
	
			if (selfspriteSpecified)
			{
				// Tag 826 is field 103, length-delimited.
				_output.WriteTag(826u);
				_output.WriteLength(__selfsprite.GetSize());
                __selfsprite.WriteTo(_output);
			}
	
			if (marriagefashionSpecified)
			{
			    // Tag 834 is field 104, written packed in the same way as field 102.
			    _output.WriteTag(834u);
			    _output.WriteLength(__marriagefashion__packed_size);
                for (int i = 0; i < __marriagefashion.Count; i++)
                {
                    _output.WriteUInt32(__marriagefashion[i]);
                }
			}
	
			if (marriagespriteSpecified)
			{
				// Tag 842 is field 105, length-delimited.
				_output.WriteTag(842u);
				_output.WriteLength(__marriagesprite.GetSize());
                __marriagesprite.WriteTo(_output);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 100:
					// An existing pet is kept and read into, so a repeated field 100 merges into
					// one object instead of replacing it.
					if (pet == null) {
						pet = new PetSingle();
					}
        			pet.InternalReadFrom(_input);
					break;
				case 101:
					ride = _input.ReadBool();
					break;
				case 102:
                    // Accepts both encodings. A length-delimited entry holds a packed run of
                    // values; any other wire type is read as one unpacked value.
                    if (wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited) {
                        int lenselffashion = _input.ReadLength();
                        // The end position is fixed before the loop, so values are read until
                        // exactly the declared length has been consumed.
                        long limit = _input.Position + lenselffashion;
                        while (_input.Position < limit)
                        {
                           uint node = _input.ReadUInt32();
                            selffashion.Add(node);
                        }
                    }
                    else {
					    // In the unpacked form each tag carries a single value, so several entries
					    // simply keep appending to the list.
					    uint newValue = _input.ReadUInt32();
                        selffashion.Add(newValue);
                    }
					break;
				case 103:
					// The same merge-into-existing rule as pet applies to selfsprite and, below,
					// to marriagesprite.
					if (selfsprite == null) {
						selfsprite = new SpriteInfo();
					}
        			selfsprite.InternalReadFrom(_input);
					break;
				case 104:
                    if (wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited) {
                        int lenmarriagefashion = _input.ReadLength();
                        long limit = _input.Position + lenmarriagefashion;
                        while (_input.Position < limit)
                        {
                           uint node = _input.ReadUInt32();
                            marriagefashion.Add(node);
                        }
                    }
                    else {
					    uint newValue = _input.ReadUInt32();
                        marriagefashion.Add(newValue);
                    }
					break;
				case 105:
					if (marriagesprite == null) {
						marriagesprite = new SpriteInfo();
					}
        			marriagesprite.InternalReadFrom(_input);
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
			if (petSpecified)
			{
				// Two tag bytes, plus the child's freshly computed size, plus the varint size of
				// that length.
				_size += 2 + __pet.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__pet.GetSize());
			}

			if (rideSpecified)
			{
				// A specified ride always adds 3 bytes: 2 for the tag and 1 for the bool.
				_size += 2 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__ride);
			}

			// For example, the list [1, 300] gives a packed size of 1 + 2 = 3, so dataSize = 2 + 3
			// + 1 = 6.
			if (selffashionSpecified)
			{
				int dataSize = 0;
                 // Reset before summing, so repeated calls do not add to a stale total.
                 __selffashion__packed_size = 0;
                for(int i=0;i<__selffashion.Count; i++)
                {
                    var node = __selffashion[i];
                     __selffashion__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(node);
                }

				// The total is the two-byte tag, the packed body and the varint holding the body
				// length.
				dataSize = 2 + __selffashion__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__selffashion__packed_size);
				_size += dataSize;
			}
			if (selfspriteSpecified)
			{
				_size += 2 + __selfsprite.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__selfsprite.GetSize());
			}
			if (marriagefashionSpecified)
			{
				int dataSize = 0;
                 // Mirrors the selffashion calculation for field 104 and fills the cache that
                 // WriteTo reads for this list's prefix.
                 __marriagefashion__packed_size = 0;
                for(int i=0;i<__marriagefashion.Count; i++)
                {
                    var node = __marriagefashion[i];
                     __marriagefashion__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(node);
                }

				dataSize = 2 + __marriagefashion__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__marriagefashion__packed_size);
				_size += dataSize;
			}
			if (marriagespriteSpecified)
			{
				_size += 2 + __marriagesprite.CalculateSize() + Onemore.Protobuf.OutputStream.ComputeLengthSize(__marriagesprite.GetSize());
			}

			return _size;
		}
	}

    /// <summary>
    /// An optional signed int in field 1 and two optional strings in fields 2 and 3.
    /// </summary>
    public sealed class ServerInfo : Onemore.Protobuf.IMessage
	{
	    private int __id;
        private bool __idSpecified;
        /// <summary>
        /// Strings have no Specified flag; null means absent, while an empty string counts as
        /// specified and is written.
        /// </summary>
        private string __name;
        private string __zonename;
		private int _size;

		public int id
		{
			get
			{
				return __id;
			}
			set
			{
				__id = value;
				__idSpecified = true;
			}
		}
		
		public bool idSpecified
		{
			get
			{
				return __idSpecified;
			}
			set
			{
				__idSpecified = value;
			}
		}

		public string name
		{
			get
			{
				// Returns "" for an absent value, so the getter alone cannot tell absent from
				// empty; use nameSpecified for that.
				return __name ?? "";
			}
			set
			{
				__name = value;
			}
		}
		
		/// <summary>
		/// Read-only and derived from null; assign null to name to omit it.
		/// </summary>
		public bool nameSpecified
		{
			get
			{
				return __name != null;
			}
		}

		public string zonename
		{
			get
			{
				return __zonename ?? "";
			}
			set
			{
				__zonename = value;
			}
		}
		
		public bool zonenameSpecified
		{
			get
			{
				return __zonename != null;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0) {
				CalculateSize();
			}
	
			if (idSpecified)
			{
				_output.WriteTag(8u);
				// Field 1 is written with the signed 32-bit writer, and ComputeInt32Size is used
				// to match it.
				_output.WriteInt32(__id);
			}
	
			if (nameSpecified)
			{
				_output.WriteTag(18u);
				// Tag 18 is field 2 with wire type 2, the length-delimited form used for strings.
				_output.WriteString(__name);
			}
	
			if (zonenameSpecified)
			{
				_output.WriteTag(26u);
				// Tag 26 is field 3 with wire type 2.
				_output.WriteString(__zonename);
			}
		}

		public void ReadFrom(Onemore.Protobuf.InputStream _input)
		{
			uint tag;
            while ((tag = _input.ReadTag()) != 0) {
                ReadOneField(_input, tag);
            }
		}
	
		internal void InternalReadFrom(Onemore.Protobuf.InputStream _input)
		{
			var length = _input.ReadLength();
			var oldLimit = _input.Position + length;
			while (_input.Position < oldLimit) {
				var tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}	
		}

		private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag)
		{
			var wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
			int tagNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
			switch (tagNumber) {
				case 1:
					id = _input.ReadInt32();
					break;
				case 2:
					name = _input.ReadString();
					break;
				case 3:
					zonename = _input.ReadString();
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
			if (idSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeInt32Size(__id);
			}

			if (nameSpecified)
			{
				// The 1 is the single tag byte; the rest is whatever ComputeStringSize returns for
				// the string.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__name);
			}

			if (zonenameSpecified)
			{
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeStringSize(__zonename);
			}

			return _size;
		}
	}

}
