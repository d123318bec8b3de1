using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// A role's appearance comes back to the view that asked, told by the request's type:
	// 10 and 11 the charm rank's role and week fashion role, the others the week fashion show's.
	internal class Process_RpcC2M_GetUnitAppearanceNew
	{
		public static void OnReply(GetUnitAppearanceArg oArg, GetUnitAppearanceRes oRes)
		{
			if (oRes == null)
			{
				return;
			}
			switch (oArg.type)
			{
				case 10U:
					if (oRes.UnitAppearance != null)
					{
						XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID).OnGetUnitAppearance(oArg, oRes);
					}
					break;
				case 11U:
					if (oRes.UnitAppearance != null)
					{
						XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID).OnGetUnitAppearanceWeekFashion(oArg, oRes);
					}
					break;
				default:
					XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID).OnGetUnitAppearance(oArg, oRes);
					break;
			}
		}

		public static void OnTimeout(GetUnitAppearanceArg oArg)
		{
		}
	}
}
