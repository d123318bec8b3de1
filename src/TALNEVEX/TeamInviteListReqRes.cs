/*
 * Encodes the reply to a team invite list request: an optional ErrorCode under field 1 and three
 * repeated TeamInvRoleInfo lists, recommend, friends and guild, under fields 2, 3 and 4. Each list
 * entry is an embedded, length-prefixed message; CalculateSize refreshes each entry's cached size,
 * which WriteTo then writes as its prefix, so sizes must be computed before writing. A list counts
 * as present only when it holds entries, and reading appends to the lists.
 */
namespace TALNEVEX
{
	public sealed class TeamInviteListReqRes : Onemore.Protobuf.IMessage
	{
		/// <summary>
		/// The flag is kept apart from the value, so an error code of 0 can still be sent once
		/// assigned.
		/// </summary>
		private ErrorCode __errorcode;
		private bool __errorcodeSpecified;
		private System.Collections.Generic.List<TeamInvRoleInfo> __recommend = new System.Collections.Generic.List<TeamInvRoleInfo>();
		private System.Collections.Generic.List<TeamInvRoleInfo> __friends = new System.Collections.Generic.List<TeamInvRoleInfo>();
		private System.Collections.Generic.List<TeamInvRoleInfo> __guild = new System.Collections.Generic.List<TeamInvRoleInfo>();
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

		public System.Collections.Generic.List<TeamInvRoleInfo> recommend
		{
			get
			{
				return __recommend;
			}
		}

		public bool recommendSpecified
		{
			get
			{
				return __recommend.Count > 0;
			}
		}

		public System.Collections.Generic.List<TeamInvRoleInfo> friends
		{
			get
			{
				return __friends;
			}
		}

		public bool friendsSpecified
		{
			get
			{
				return __friends.Count > 0;
			}
		}

		public System.Collections.Generic.List<TeamInvRoleInfo> guild
		{
			get
			{
				return __guild;
			}
		}

		public bool guildSpecified
		{
			get
			{
				return __guild.Count > 0;
			}
		}

		public void WriteTo(Onemore.Protobuf.OutputStream _output)
		{
			if (_size == 0)
			{
				// A size cached earlier is reused, and the entries' sizes are not refreshed here.
				CalculateSize();
			}

			if (errorcodeSpecified)
			{
				_output.WriteTag(8u);
				_output.WriteEnum((int)__errorcode);
			}

			if (recommendSpecified)
			{
				for (int i = 0; i < __recommend.Count; i++)
				{
					// Tags 18, 26 and 34 mark fields 2, 3 and 4 as length-delimited, and each
					// entry gets its own tag and prefix.
					_output.WriteTag(18u);
					_output.WriteLength(__recommend[i].GetSize());
					__recommend[i].WriteTo(_output);
				}
			}

			if (friendsSpecified)
			{
				for (int i = 0; i < __friends.Count; i++)
				{
					_output.WriteTag(26u);
					_output.WriteLength(__friends[i].GetSize());
					__friends[i].WriteTo(_output);
				}
			}

			if (guildSpecified)
			{
				for (int i = 0; i < __guild.Count; i++)
				{
					_output.WriteTag(34u);
					_output.WriteLength(__guild[i].GetSize());
					__guild[i].WriteTo(_output);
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
					// The enum is read as an int and cast, so a value with no ErrorCode member
					// passes through unchanged.
					errorcode = (ErrorCode)_input.ReadEnum();
					break;
				case 2:
					var newrecommend = new TeamInvRoleInfo();
					// InternalReadFrom reads the entry's length prefix and stops at its end, so
					// the next tag read belongs to this reply again.
					newrecommend.InternalReadFrom(_input);
					__recommend.Add(newrecommend);
					break;
				case 3:
					var newfriends = new TeamInvRoleInfo();
					newfriends.InternalReadFrom(_input);
					__friends.Add(newfriends);
					break;
				case 4:
					var newguild = new TeamInvRoleInfo();
					newguild.InternalReadFrom(_input);
					__guild.Add(newguild);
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
				// An enum is sized as an int varint, so a code of 3 adds 1 + 1 = 2.
				_size += 1 + Onemore.Protobuf.OutputStream.ComputeEnumSize((int)__errorcode);
			}

			if (recommendSpecified)
			{
				for (int i = 0; i < __recommend.Count; i++)
				{
					int size = __recommend[i].CalculateSize();
					// Each entry adds a tag, a length varint and its body, so entries of 10 and
					// 150 bytes add 12 and 153.
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			if (friendsSpecified)
			{
				for (int i = 0; i < __friends.Count; i++)
				{
					int size = __friends[i].CalculateSize();
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			if (guildSpecified)
			{
				for (int i = 0; i < __guild.Count; i++)
				{
					int size = __guild[i].CalculateSize();
					_size += 1 + Onemore.Protobuf.OutputStream.ComputeLengthSize(size) + size;
				}
			}

			return _size;
		}
	}
}
