/*
 * Receives the decoded gacha click notification and returns without reading it.
 */
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_PtcG2C_GachaClickNtf
	{
		public static void Process(PtcG2C_GachaClickNtf roPtc)
		{
		}
	}
}
