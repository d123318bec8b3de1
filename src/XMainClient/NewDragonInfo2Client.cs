/*
 * Carries six optional fields, four integer or enum values and two flags, and encodes them with
 * the protobuf-style OutputStream and InputStream. A field counts as present once its setter runs
 * or a read case assigns it. Only present fields add to CalculateSize and get written. WriteTo
 * emits fields 1 to 6 in order, each tag being the field number times 8 plus wire type 0. ReadFrom
 * handles a top-level stream, and InternalReadFrom limits reading by a leading length so the
 * message can sit inside another; both send each tag through ReadOneField.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class NewDragonInfo2Client : IMessage
	{
	
		private int __dneid;
		private bool __dneidSpecified;
		private int __refreshTimes;
		private bool __refreshTimesSpecified;
		private DragonWeakType __weakType;
		private bool __weakTypeSpecified;
		private int __autoopenlefttime;
		private bool __autoopenlefttimeSpecified;
		private bool __ispass;
		private bool __ispassSpecified;
		private bool __sendEnd;
		private bool __sendEndSpecified;
		
	
		public int dneid
		{
			get { return __dneid; }
			set
			{
				__dneid = value;
				this.__dneidSpecified = true;
			}
		}
		
		/// <summary>
		/// Setting this to false stops dneid from being written while keeping its value; every
		/// other Specified property here behaves the same.
		/// </summary>
		public bool dneidSpecified
		{
			get { return this.__dneidSpecified; }
			set { this.__dneidSpecified = value; }
		}
		
	
		public int refreshTimes
		{
			get { return __refreshTimes; }
			set
			{
				__refreshTimes = value;
				this.__refreshTimesSpecified = true;
			}
		}
		
		public bool refreshTimesSpecified
		{
			get { return this.__refreshTimesSpecified; }
			set { this.__refreshTimesSpecified = value; }
		}
		
	
		public DragonWeakType weakType
		{
			get { return __weakType; }
			set
			{
				__weakType = value;
				this.__weakTypeSpecified = true;
			}
		}
		
		public bool weakTypeSpecified
		{
			get { return this.__weakTypeSpecified; }
			set { this.__weakTypeSpecified = value; }
		}
		
	
		public int autoopenlefttime
		{
			get { return __autoopenlefttime; }
			set
			{
				__autoopenlefttime = value;
				this.__autoopenlefttimeSpecified = true;
			}
		}
		
		public bool autoopenlefttimeSpecified
		{
			get { return this.__autoopenlefttimeSpecified; }
			set { this.__autoopenlefttimeSpecified = value; }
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
		
	
		public bool sendEnd
		{
			get { return __sendEnd; }
			set
			{
				__sendEnd = value;
				this.__sendEndSpecified = true;
			}
		}
		
		public bool sendEndSpecified
		{
			get { return this.__sendEndSpecified; }
			set { this.__sendEndSpecified = value; }
		}
		
	 
		public void WriteTo(OutputStream _output)
	    {


			// _size stays 0 for a message with no fields set, so such a message recomputes on
			// every write. Otherwise the value from the last CalculateSize call is kept, even if
			// fields changed after it.
			if (_size == 0) CalculateSize();
			
		
			if (dneidSpecified)
			{
				_output.WriteTag(8);
				_output.WriteInt32(__dneid);
			}
		
		
			if (refreshTimesSpecified)
			{
				_output.WriteTag(16);
				_output.WriteInt32(__refreshTimes);
			}
		
		
			if (weakTypeSpecified)
			{
				_output.WriteTag(24);
				_output.WriteEnum((int)__weakType);
			}
		
		
			if (autoopenlefttimeSpecified)
			{
				_output.WriteTag(32);
				_output.WriteInt32(__autoopenlefttime);
			}
		
		
			if (ispassSpecified)
			{
				_output.WriteTag(40);
				_output.WriteBool(__ispass);
			}
		
		
			if (sendEndSpecified)
			{
				_output.WriteTag(48);
				_output.WriteBool(__sendEnd);
			}
		
        }
	 
		public void ReadFrom(InputStream _input)
        {
            uint tag;
            // Reading merges into this object: fields that are already set and absent from the
            // stream keep their old values and flags.
            while ((tag = _input.ReadTag()) != 0)
            {
                ReadOneField(_input, tag);
            }
        }

		
		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
			// limit marks the end of the embedded bytes; e.g. a length of 6 read at position 10
			// ends the loop once Position reaches 16.
			long limit = _input.Position + length;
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
					this.dneid = _input.ReadInt32();
					break;
				}

				case 2:
				{
					this.refreshTimes = _input.ReadInt32();
					break;
				}

				case 3:
				{
					// A C# enum cast does not check the value, so a number that DragonWeakType
					// does not define is stored as it is.
					this.weakType = (DragonWeakType)_input.ReadEnum();
					break;
				}

				case 4:
				{
					this.autoopenlefttime = _input.ReadInt32();
					break;
				}

				case 5:
				{
					this.ispass = _input.ReadBool();
					break;
				}

				case 6:
				{
					this.sendEnd = _input.ReadBool();
					break;
				}
				default:
				{
					// Unknown field numbers are skipped according to their wire type so the next
					// tag lines up, and their data is not kept.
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
		
			if (dneidSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__dneid);
		
			if (refreshTimesSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__refreshTimes);
		
			if (weakTypeSpecified)
				_size += 1 + OutputStream.ComputeEnumSize((int)__weakType);
		
			if (autoopenlefttimeSpecified)
				_size += 1 + OutputStream.ComputeInt32Size(__autoopenlefttime);
		
			// Each bool costs two bytes, a tag plus one value byte, e.g. dneid 3 and ispass true
			// give (1+1)+(1+1)=4 bytes.
			if (ispassSpecified)
				_size += 1 + OutputStream.ComputeBoolSize(__ispass);
		
			if (sendEndSpecified)
				_size += 1 + OutputStream.ComputeBoolSize(__sendEnd);
			
            return _size;
        }
    }	
}
