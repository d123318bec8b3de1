/*
 * Represents a ranking entry with identity strings, several counters, a repeated list of names, an
 * embedded OutLookDisplayFashion message and a guild name, serialized in protobuf-style field
 * order 1 to 13. Presence works in three ways. Strings and the embedded message count as present
 * when their backing field is non-null, the list when it has items, and integers through flags
 * that their setters turn on. CalculateSize must run before WriteTo writes the embedded message,
 * because WriteTo takes the nested length from that message's cached GetSize; WriteTo triggers it
 * only while its own _size is 0. ReadFrom and InternalReadFrom both feed tags to ReadOneField,
 * which appends list entries and reads the embedded message in place.
 */
using System.Collections.Generic;
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class RankDataLua : IMessage
	{
	
		private string __roleid;
		private string __rolename;
		private uint __total_num;
		private bool __total_numSpecified;
		private uint __time;
		private bool __timeSpecified;
		private uint __rank;
		private bool __rankSpecified;
		private List<string> __rolenames = new List<string>();
		private uint __riftfloor;
		private bool __riftfloorSpecified;
		private uint __pro;
		private bool __proSpecified;
		private uint __popularnum;
		private bool __popularnumSpecified;
		private uint __guardnum;
		private bool __guardnumSpecified;
		private OutLookDisplayFashion __display_fashion;
		private uint __titleid;
		private bool __titleidSpecified;
		private string __guildname;
		
	
		public string roleid
		{
			// The getter turns null into an empty string, so check roleidSpecified rather than the
			// value to tell an unset id from an empty one; rolename and guildname work the same
			// way.
			get { return __roleid ?? ""; }
			set
			{
				__roleid = value;
			}
		}
		
		/// <summary>
		/// There is no setter. Assigning null to roleid is how the field is unset, and assigning an
		/// empty string still counts as present.
		/// </summary>
		public bool roleidSpecified
		{
			get { return __roleid != null; }
		}
		
	
		public string rolename
		{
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
		
	
		public uint total_num
		{
			get { return __total_num; }
			set
			{
				__total_num = value;
				this.__total_numSpecified = true;
			}
		}
		
		public bool total_numSpecified
		{
			get { return this.__total_numSpecified; }
			set { this.__total_numSpecified = value; }
		}
		
	
		public uint time
		{
			get { return __time; }
			set
			{
				__time = value;
				this.__timeSpecified = true;
			}
		}
		
		public bool timeSpecified
		{
			get { return this.__timeSpecified; }
			set { this.__timeSpecified = value; }
		}
		
	
		public uint rank
		{
			get { return __rank; }
			set
			{
				__rank = value;
				this.__rankSpecified = true;
			}
		}
		
		public bool rankSpecified
		{
			get { return this.__rankSpecified; }
			set { this.__rankSpecified = value; }
		}
		
		/// <summary>
		/// Only a getter is exposed, so callers edit the list itself; a list with no items counts
		/// as unset.
		/// </summary>
		public List<string> rolenames { get { return __rolenames; } }
		
		public bool rolenamesSpecified { get { return __rolenames.Count > 0; } }
		
	
		public uint riftfloor
		{
			get { return __riftfloor; }
			set
			{
				__riftfloor = value;
				this.__riftfloorSpecified = true;
			}
		}
		
		public bool riftfloorSpecified
		{
			get { return this.__riftfloorSpecified; }
			set { this.__riftfloorSpecified = value; }
		}
		
	
		public uint pro
		{
			get { return __pro; }
			set
			{
				__pro = value;
				this.__proSpecified = true;
			}
		}
		
		public bool proSpecified
		{
			get { return this.__proSpecified; }
			set { this.__proSpecified = value; }
		}
		
	
		public uint popularnum
		{
			get { return __popularnum; }
			set
			{
				__popularnum = value;
				this.__popularnumSpecified = true;
			}
		}
		
		public bool popularnumSpecified
		{
			get { return this.__popularnumSpecified; }
			set { this.__popularnumSpecified = value; }
		}
		
	
		public uint guardnum
		{
			get { return __guardnum; }
			set
			{
				__guardnum = value;
				this.__guardnumSpecified = true;
			}
		}
		
		public bool guardnumSpecified
		{
			get { return this.__guardnumSpecified; }
			set { this.__guardnumSpecified = value; }
		}
		
	
		/// <summary>
		/// Assigning null clears presence; a non-null value is written as a length-prefixed
		/// embedded message under field 11.
		/// </summary>
		public OutLookDisplayFashion display_fashion
		{
			get { return __display_fashion; }
			set
			{
				__display_fashion = value;
			}
		}
		
		public bool display_fashionSpecified
		{
			get { return __display_fashion != null; }
		}
		
	
		public uint titleid
		{
			get { return __titleid; }
			set
			{
				__titleid = value;
				this.__titleidSpecified = true;
			}
		}
		
		public bool titleidSpecified
		{
			get { return this.__titleidSpecified; }
			set { this.__titleidSpecified = value; }
		}
		
	
		public string guildname
		{
			get { return __guildname ?? ""; }
			set
			{
				__guildname = value;
			}
		}
		
		public bool guildnameSpecified
		{
			get { return __guildname != null; }
		}
		
	 
		public void WriteTo(OutputStream _output)
	    {


			if (_size == 0) CalculateSize();
			
		
			if (roleidSpecified)
			{
				// Tag 10 is field 1 with the length-delimited wire type 2 (1 << 3 | 2); varint
				// fields such as total_num use wire type 0, so field 3 gets 24.
				_output.WriteTag(10);
				_output.WriteString(__roleid);
			}
		
		
			if (rolenameSpecified)
			{
				_output.WriteTag(18);
				_output.WriteString(__rolename);
			}
		
		
			if (total_numSpecified)
			{
				_output.WriteTag(24);
				_output.WriteUInt32(__total_num);
			}
		
		
			if (timeSpecified)
			{
				_output.WriteTag(32);
				_output.WriteUInt32(__time);
			}
		
		
			if (rankSpecified)
			{
				_output.WriteTag(40);
				_output.WriteUInt32(__rank);
			}
		
		
			if (rolenamesSpecified)
			{
				// Each name is written with its own tag 50 (field 6, wire type 2), not as one
				// block, and ReadOneField case 6 reads them back one per tag.
				for (int i=0; i<__rolenames.Count; i++)
				{
					_output.WriteTag(50);
					_output.WriteString(__rolenames[i]);
				}
			}
		
		
			if (riftfloorSpecified)
			{
				_output.WriteTag(56);
				_output.WriteUInt32(__riftfloor);
			}
		
		
			if (proSpecified)
			{
				_output.WriteTag(64);
				_output.WriteUInt32(__pro);
			}
		
		
			if (popularnumSpecified)
			{
				_output.WriteTag(72);
				_output.WriteUInt32(__popularnum);
			}
		
		
			if (guardnumSpecified)
			{
				_output.WriteTag(80);
				_output.WriteUInt32(__guardnum);
			}
		
		
			if (display_fashionSpecified)
			{
				
				_output.WriteTag(90);
				// The length written here is the nested message's cached size, which matches its
				// contents only if its CalculateSize has run since they last changed.
				_output.WriteLength(__display_fashion.GetSize());
				
					__display_fashion.WriteTo(_output);
				
			}
		
		
			if (titleidSpecified)
			{
				_output.WriteTag(96);
				_output.WriteUInt32(__titleid);
			}
		
		
			if (guildnameSpecified)
			{
				_output.WriteTag(106);
				// Tag 106 (field 13, wire type 2) is still below 128, so it fits in the single tag
				// byte that CalculateSize counts for it.
				_output.WriteString(__guildname);
			}
		
        }
	 
		public void ReadFrom(InputStream _input)
        {
            uint tag;
            // Reading merges: list entries are appended to any names already held, and fields
            // missing from the stream keep their earlier values.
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
					this.roleid = _input.ReadString();
					break;
				}

				case 2:
				{
					this.rolename = _input.ReadString();
					break;
				}

				case 3:
				{
					this.total_num = _input.ReadUInt32();
					break;
				}

				case 4:
				{
					this.time = _input.ReadUInt32();
					break;
				}

				case 5:
				{
					this.rank = _input.ReadUInt32();
					break;
				}

				case 6:
				{
					string _x = _input.ReadString();
					// Duplicate names are kept; each tag adds one entry, in stream order.
					rolenames.Add(_x);
					break;
				}

				case 7:
				{
					this.riftfloor = _input.ReadUInt32();
					break;
				}

				case 8:
				{
					this.pro = _input.ReadUInt32();
					break;
				}

				case 9:
				{
					this.popularnum = _input.ReadUInt32();
					break;
				}

				case 10:
				{
					this.guardnum = _input.ReadUInt32();
					break;
				}

				case 11:
				{
					// An existing display_fashion is reused, so a second field 11 in the stream
					// merges into the same object.
					if (display_fashion == null) display_fashion = new OutLookDisplayFashion();
					// InternalReadFrom reads the length prefix itself, so this case uses up
					// exactly the embedded bytes.
					display_fashion.InternalReadFrom(_input);
					break;
				}

				case 12:
				{
					this.titleid = _input.ReadUInt32();
					break;
				}

				case 13:
				{
					this.guildname = _input.ReadString();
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
		
			if (roleidSpecified)
				_size += 1 + OutputStream.ComputeStringSize(__roleid);
		
			if (rolenameSpecified)
				_size += 1 + OutputStream.ComputeStringSize(__rolename);
		
			if (total_numSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__total_num);
		
			if (timeSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__time);
		
			if (rankSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__rank);
		
			// No presence check is needed because an empty list adds nothing; e.g. names "ab" and
			// "xyz" add (1+1+2)+(1+1+3)=9 bytes.
			for (int i=0; i<__rolenames.Count; i++)
			{
				string _x = __rolenames[i];
				_size += 1 + OutputStream.ComputeStringSize(_x);
			}
		
			if (riftfloorSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__riftfloor);
		
			if (proSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__pro);
		
			if (popularnumSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__popularnum);
		
			if (guardnumSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__guardnum);
		
			if (display_fashionSpecified)
			{
				// C# evaluates operands left to right, so CalculateSize refreshes the nested size
				// before GetSize reads it; e.g. a 20-byte body costs 1 tag byte + 20 + 1 length
				// byte = 22.
				_size += 1 + __display_fashion.CalculateSize() + OutputStream.ComputeLengthSize(__display_fashion.GetSize());
			}
		
			if (titleidSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__titleid);
		
			if (guildnameSpecified)
				_size += 1 + OutputStream.ComputeStringSize(__guildname);
			
            return _size;
        }
    }	
}
