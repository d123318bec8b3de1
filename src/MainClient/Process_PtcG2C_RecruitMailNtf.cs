/*
 * On a recruit mail notification, asks the invite code event document to show its open tips; the
 * payload is not read.
 */
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_PtcG2C_RecruitMailNtf
	{
		public static void Process(PtcG2C_RecruitMailNtf roPtc)
		{
			XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID).ShowOpenTips();
		}
	}
}
