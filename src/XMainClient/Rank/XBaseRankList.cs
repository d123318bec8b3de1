using System.Collections.Generic;

namespace XMainClient
{
	// A rank list as the server last sent it, and the player's own entry. Each list makes its own
	// kind of entry (CreateNewInfo).
	public class XBaseRankList
	{
		public XRankType type;

		public List<XBaseRankInfo> rankList = new List<XBaseRankInfo>();

		public XBaseRankInfo myRankInfo;

		public virtual XBaseRankInfo CreateNewInfo()
		{
			return new XBaseRankInfo();
		}

		// The player's entry: the one of the latest list when he is in it.
		public XBaseRankInfo GetLatestMyRankInfo()
		{
			if (myRankInfo == null || myRankInfo.id == 0UL)
			{
				return myRankInfo;
			}
			for (int i = 0; i < rankList.Count; i++)
			{
				if (rankList[i].id == myRankInfo.id)
				{
					return rankList[i];
				}
			}
			return myRankInfo;
		}
	}
}
