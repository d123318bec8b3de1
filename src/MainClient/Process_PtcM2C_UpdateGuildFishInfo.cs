/*
 * Passes the received guild fishing info unchanged to the guild fishing document's
 * OnFishingResultGet.
 */
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_PtcM2C_UpdateGuildFishInfo
	{
		public static void Process(PtcM2C_UpdateGuildFishInfo roPtc)
		{
			TALNEVEX.GuildFishInfo data = roPtc.Data;
			XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID).OnFishingResultGet(data);
		}
    }
}
