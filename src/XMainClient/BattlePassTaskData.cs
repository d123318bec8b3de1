/*
 * Holds a message of three unsigned integers and converts it to and from a protobuf-style stream.
 * Each property setter records that its field was set. Only fields that are set are sized by
 * CalculateSize and written by WriteTo, in field order 1 to 3. ReadFrom reads a top-level stream,
 * and InternalReadFrom reads a length-prefixed copy embedded in another message. Both pass each
 * tag to ReadOneField, which assigns through the setters, so every field read counts as set.
 */
using Onemore.Protobuf;

namespace TALNEVEX
{
	public sealed class BattlePassTaskData : IMessage
	{
	
		private uint __task_id;
		private bool __task_idSpecified;
		private uint __progress;
		private bool __progressSpecified;
		private uint __status;
		private bool __statusSpecified;
		
	
		public uint task_id
		{
			get { return __task_id; }
			set
			{
				__task_id = value;
				this.__task_idSpecified = true;
			}
		}
		
		/// <summary>
		/// Setting this to false stops WriteTo and CalculateSize from using task_id, but the stored
		/// value stays; the other Specified properties work the same way.
		/// </summary>
		public bool task_idSpecified
		{
			get { return this.__task_idSpecified; }
			set { this.__task_idSpecified = value; }
		}
		
	
		public uint progress
		{
			get { return __progress; }
			set
			{
				__progress = value;
				this.__progressSpecified = true;
			}
		}
		
		public bool progressSpecified
		{
			get { return this.__progressSpecified; }
			set { this.__progressSpecified = value; }
		}
		
	
		public uint status
		{
			get { return __status; }
			set
			{
				__status = value;
				this.__statusSpecified = true;
			}
		}
		
		public bool statusSpecified
		{
			get { return this.__statusSpecified; }
			set { this.__statusSpecified = value; }
		}
		
	 
		public void WriteTo(OutputStream _output)
	    {


			// The size is cached in _size and recomputed only while it is 0; the writes below do
			// not read it.
			if (_size == 0) CalculateSize();
			
		
			if (task_idSpecified)
			{
				// Tag 8 is field 1 with the varint wire type (1 << 3 | 0); tags 16 and 24 below
				// follow the same rule for fields 2 and 3.
				_output.WriteTag(8);
				_output.WriteUInt32(__task_id);
			}
		
		
			if (progressSpecified)
			{
				_output.WriteTag(16);
				_output.WriteUInt32(__progress);
			}
		
		
			if (statusSpecified)
			{
				_output.WriteTag(24);
				_output.WriteUInt32(__status);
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
			while (_input.Position < limit)
			{
				uint tag = _input.ReadTag();
				ReadOneField(_input, tag);
			}
		}
		
	 
		/// <summary>
		/// Field numbers other than 1 to 3 fall to SkipField by wire type, so their data is read
		/// past and discarded.
		/// </summary>
		void ReadOneField(InputStream _input, uint _tag)
		{
			WireFormat.WireType _wireType = WireFormat.GetTagWireType(_tag);
			int _field = (int)WireFormat.GetTagFieldNumber(_tag);
			switch (_field)
			{

				case 1:
				{
					this.task_id = _input.ReadUInt32();
					break;
				}

				case 2:
				{
					this.progress = _input.ReadUInt32();
					break;
				}

				case 3:
				{
					this.status = _input.ReadUInt32();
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
		
			// Each set field costs one tag byte plus the length of its varint, e.g. task_id 5 and
			// progress 300 give (1+1)+(1+2)=5 bytes.
			if (task_idSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__task_id);
		
			if (progressSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__progress);
		
			if (statusSpecified)
				_size += 1 + OutputStream.ComputeUInt32Size(__status);
			
            return _size;
        }
    }	
}
