using TALNEVEX;

namespace XMainClient
{
	// One entry of a rank list (a role, or a guild). rank counts from 0; INVALID_RANK is out of the list.
	public class XBaseRankInfo
	{
		public ulong id;

		public string name = string.Empty;

		public uint rank = XRankDocument.INVALID_RANK;

		public virtual void ProcessData(RankData data)
		{
			id = data.RoleId;
			name = data.RoleName;
			rank = data.Rank;
		}
	}
}
