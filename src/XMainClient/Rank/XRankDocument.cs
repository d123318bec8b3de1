using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// The rank lists' common part: turns the server's rank data into a list's entries.
	public class XRankDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XRankDocument");

		public const uint INVALID_RANK = uint.MaxValue;

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static void ProcessRankListData(RankList data, XBaseRankList list)
		{
			list.rankList.Clear();
			if (data == null)
			{
				return;
			}
			for (int i = 0; i < data.RankData.Count; i++)
			{
				XBaseRankInfo info = list.CreateNewInfo();
				info.ProcessData(data.RankData[i]);
				list.rankList.Add(info);
			}
		}

		// The player's own entry; out of the list (INVALID_RANK, id 0) when the server sends none.
		public static void ProcessSelfRankData(ClientQueryRankListRes oRes, XBaseRankList list)
		{
			XBaseRankInfo info = list.CreateNewInfo();
			if (oRes.RoleRankData != null)
			{
				info.ProcessData(oRes.RoleRankData);
			}
			else
			{
				info.name = XSingleton<XAttributeMgr>.singleton.XPlayerData.Name;
			}
			list.myRankInfo = info;
		}
	}
}
