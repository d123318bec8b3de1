/*
 * Hands the server's random boss scene result to the level reward document, which handles it.
 */
namespace XMainClient
{
	internal class Process_PtcG2C_RandomBossSceneResultNtf
	{
		public static void Process(PtcG2C_RandomBossSceneResultNtf roPtc)
		{
			XDocuments.GetSpecificDocument<XLevelRewardDocument>(XLevelRewardDocument.uuID).OnRandomBossResult(roPtc.Data);
		}
	}
}
