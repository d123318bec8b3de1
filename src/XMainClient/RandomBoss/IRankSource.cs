using TALNEVEX;

namespace XMainClient
{
	// A document whose rank lists a rank view shows: it asks the server for a list and keeps the
	// last one sent.
	public interface IRankSource
	{
		void ReqRankData(RankeType type, bool inFight);

		XBaseRankList GetRankList(RankeType type);
	}
}
