/*
 * Holds five optional values, four signed integers and one flag, and reads and writes them in a
 * protobuf-style encoding with fields numbered 1 to 5. Every property setter marks its field as
 * set. WriteTo and CalculateSize look only at marked fields, in ascending field order. ReadFrom
 * stops when ReadTag gives 0, while InternalReadFrom stops at a length read from the stream so the
 * message can sit inside another. Both use ReadOneField to dispatch by field number and to skip
 * unknown fields.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class TopDragonNestInfo : IMessage
	{
	
		private int __type;
		private bool __typeSpecified;
		private int __strength;
		private bool __strengthSpecified;
		private int __donatecount;
		private bool __donatecountSpecified;
		private bool __ispass;
		private bool __ispassSpecified;
		private int __maxweak;
		private bool __maxweakSpecified;
		
	
		public int type
		{
			get { return __type; }
			set
			{
				__type = value;
				this.__typeSpecified = true;
			}
		}
		
		/// <summary>
		/// Setting this to false stops field 1 from being written without resetting type; reading
		/// field 1 again turns the flag back on.
		/// </summary>
		public bool typeSpecified
		{
			get { return this.__typeSpecified; }
			set { this.__typeSpecified = value; }
		}
		
	
		public int strength
		{
			get { return __strength; }
			set
			{
				__strength = value;
				this.__strengthSpecified = true;
			}
		}
		
		public bool strengthSpecified
		{
			get { return this.__strengthSpecified; }
			set { this.__strengthSpecified = value; }
		}
		
	
		public int donatecount
		{
			get { return __donatecount; }
			set
			{
				__donatecount = value;
				this.__donatecountSpecified = true;
			}
		}
		
		public bool donatecountSpecified
		{
			get { return this.__donatecountSpecified; }
			set { this.__donatecountSpecified = value; }
		}
		
	
		public bool ispass
		{
			get { return __ispass; }
			set
			{
				__ispass = value;
				this.__ispassSpecified = true;
			}
		}
		
		public bool ispassSpecified
		{
			get { return this.__ispassSpecified; }
			set { this.__ispassSpecified = value; }
		}
		
	
		public int maxweak
		{
			get { return __maxweak; }
			set
			{
				__maxweak = value;
				this.__maxweakSpecified = true;
			}
		}
		
		public bool maxweakSpecified
		{
			get { return this.__maxweakSpecified; }
			set { this.__maxweakSpecified = value; }
		}
		
	 
		public void WriteTo(OutputStream _output)
	    {


			// CalculateSize runs here only while _size is 0, which includes every message with no
			// fields set.
			if (_size == 0) CalculateSize();
			
		
			if (typeSpecified)
			{
				_output.WriteTag(8);
				_output.WriteInt32(__type);
			}
		
		
			if (strengthSpecified)
			{
				_output.WriteTag(16);
				_output.WriteInt32(__strength);
			}
		
		
			if (donatecountSpecified)
			{
				_output.WriteTag(24);
				_output.WriteInt32(__donatecount);
			}
		
		
			if (ispassSpecified)
			{
				_output.WriteTag(32);
				// Tag 32 is field 4 with the varint wire type, and the bool is written as a varint
				// value.
				_output.WriteBool(__ispass);
			}
		
		
			if (maxweakSpecified)
			{
				_output.WriteTag(40);
				_output.WriteInt32(__maxweak);
			}
		
        }
	 
		public void ReadFrom(InputStream _input)
        {
            uint tag;
            while ((tag = _input.ReadTag()) != 0)
            {
                ReadOneField(_input, tag);
            }
        }

		
		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
			long limit = _input.Position + length;
			// Position is compared with limit before each tag, so a length of zero reads nothing;
			// e.g. a length of 4 at position 2 stops at 6.
			while (_input.Position < limit)
			{
				uint tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}
		}
		
	 
		void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = (int)WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{

				case 1:
				{
					this.type = _input.ReadInt32();
					break;
				}

				case 2:
				{
					this.strength = _input.ReadInt32();
					break;
				}

				case 3:
				{
					this.donatecount = _input.ReadInt32();
					break;
				}

				case 4:
				{
					this.ispass = _input.ReadBool();
					break;
				}

				case 5:
				{
					this.maxweak = _input.ReadInt32();
					break;
				}
				default:
				{
					// Unknown fields are read past by wire type so the next tag lines up, and
					// their data is discarded.
					_input.SkipField(_wireType);
					break;
				}
			}
		}
		
		
		private int _size = 0;
		public int GetSize() { return _size; }
		public int CalculateSize()
		{

			_size = 0;
		
			if (typeSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__type);
		
			if (strengthSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__strength);
		
			if (donatecountSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__donatecount);
		
			// Each present field adds a tag byte plus its value, e.g. type 2 and ispass true give
			// (1+1)+(1+1)=4 bytes.
			if (ispassSpecified)
				_size += 1 + OutputStream.ComputeBoolSize(__ispass);
		
			if (maxweakSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__maxweak);
			
            return _size;
        }
    }	
}
