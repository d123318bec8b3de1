using XUtliPoolLib;

namespace XMainClient
{
	// The dances the player joins in the guild hall (JustDance). Fishing stops a dance first.
	public class XDanceDocument : XDocComponent
	{
		/// <summary>
		/// The key this document is found under; Doc looks it up with the same hash.
		/// </summary>
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XDanceDocument");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static XDanceDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XDanceDocument>(uuID);
			}
		}

		// Asks the server to stop the player's dance. The first commit holds no dance nor any
		// protocol for it: the player never dances here, so the request goes no further than the log.
		public void ReqStopJustDance()
		{
			// Only logs; no request leaves the client.
			XSingleton<XDebug>.singleton.AddLog("no dance to stop");
		}
	}
}
