/*
 * Describes one entry with a 64-bit id, a name, a RoleType, a level and a last-logout value, and
 * serializes it in protobuf-style field order 1 to 5. Integer and enum fields track presence
 * through flags that their setters set. The name counts as present whenever it is non-null.
 * CalculateSize adds up the tag and value sizes of present fields into the cached _size, which
 * WriteTo fills on first use. ReadOneField maps each incoming field number back onto the setters.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class RecruitDataOne : IMessage
	{
	
		private ulong __roleid;
		private bool __roleidSpecified;
		private string __rolename;
		private RoleType __profession;
		private bool __professionSpecified;
		private uint __level;
		private bool __levelSpecified;
		private uint __lastlogout;
		private bool __lastlogoutSpecified;
		
	
		public ulong roleid
		{
			get { return __roleid; }
			set
			{
				__roleid = value;
				this.__roleidSpecified = true;
			}
		}
		
		public bool roleidSpecified
		{
			get { return this.__roleidSpecified; }
			set { this.__roleidSpecified = value; }
		}
		
	
		public string rolename
		{
			// Returns an empty string when unset; rolenameSpecified tells the two cases apart, and
			// assigning null unsets the name.
			get { return __rolename ?? ""; }
			set
			{
				__rolename = value;
			}
		}
		
		public bool rolenameSpecified
		{
			get { return __rolename != null; }
		}
		
	
		public RoleType profession
		{
			get { return __profession; }
			set
			{
				__profession = value;
				this.__professionSpecified = true;
			}
		}
		
		public bool professionSpecified
		{
			get { return this.__professionSpecified; }
			set { this.__professionSpecified = value; }
		}
		
	
		public uint level
		{
			get { return __level; }
			set
			{
				__level = value;
				this.__levelSpecified = true;
			}
		}
		
		public bool levelSpecified
		{
			get { return this.__levelSpecified; }
			set { this.__levelSpecified = value; }
		}
		
	
		public uint lastlogout
		{
			get { return __lastlogout; }
			set
			{
				__lastlogout = value;
				this.__lastlogoutSpecified = true;
			}
		}
		
		public bool lastlogoutSpecified
		{
			get { return this.__lastlogoutSpecified; }
			set { this.__lastlogoutSpecified = value; }
		}
		
	 
		public void WriteTo(OutputStream _output)
	    {


			if (_size == 0) CalculateSize();
			
		
			if (roleidSpecified)
			{
				_output.WriteTag(8);
				// The id is written as an unsigned varint, so small ids take few bytes and the
				// largest values take up to ten.
				_output.WriteUInt64(__roleid);
			}
		
		
			if (rolenameSpecified)
			{
				_output.WriteTag(18);
				_output.WriteString(__rolename);
			}
		
		
			if (professionSpecified)
			{
				_output.WriteTag(24);
				// Tag 24 is field 3 with the varint wire type, and the enum is sent as its integer
				// value.
				_output.WriteEnum((int)__profession);
			}
		
		
			if (levelSpecified)
			{
				_output.WriteTag(32);
				_output.WriteUInt32(__level);
			}
		
		
			if (lastlogoutSpecified)
			{
				_output.WriteTag(40);
				_output.WriteUInt32(__lastlogout);
			}
		
        }
	 
		public void ReadFrom(InputStream _input)
        {
            uint tag;
            // Fields are merged into the current object: any field absent from the stream keeps
            // its earlier value and flag.
            while ((tag = _input.ReadTag()) != 0)
            {
                ReadOneField(_input, tag);
            }
        }

		
		internal void InternalReadFrom(InputStream _input)
		{
			int length = _input.ReadLength();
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
					this.roleid = _input.ReadUInt64();
					break;
				}

				case 2:
				{
					this.rolename = _input.ReadString();
					break;
				}

				case 3:
				{
					// The cast keeps numbers that RoleType does not define, and raises no error
					// for them.
					this.profession = (RoleType)_input.ReadEnum();
					break;
				}

				case 4:
				{
					this.level = _input.ReadUInt32();
					break;
				}

				case 5:
				{
					this.lastlogout = _input.ReadUInt32();
					break;
				}
				default:
				{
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
		
			// Each present field adds a tag byte plus its encoded value, e.g. roleid 1 and
			// rolename "abc" give (1+1)+(1+1+3)=7 bytes.
			if (roleidSpecified)
				_size += 1 + OutputStream.ComputeUInt64Size(__roleid);
		
			if (rolenameSpecified)
				_size += 1 + OutputStream.ComputeStringSize(__rolename);
		
			if (professionSpecified)
				_size += 1 + OutputStream.ComputeEnumSize((int)__profession);
		
			if (levelSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__level);
		
			if (lastlogoutSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__lastlogout);
			
            return _size;
        }
    }	
}
