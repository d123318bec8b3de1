/*
 * Moves the client into the scene whose id the server's notice gives.
 */
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_PtcG2C_EnterSceneNtf
	{
		public static void Process(PtcG2C_EnterSceneNtf roPtc)
		{
			XSingleton<XScene>.singleton.SceneEnterTo(roPtc.Data.sceneid);
		}
	}
}
