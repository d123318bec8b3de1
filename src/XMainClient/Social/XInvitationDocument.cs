using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// Invitations the player sends: a link on his guild's chat channel calling the members to a
	// guild activity.
	public class XInvitationDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XInvitationDocument");

		// The invitations sent to the guild's channel, the last one last. The first commit holds no
		// chat protocol to carry them, so they are kept here (and logged).
		public readonly List<string> SentToGuild = new List<string>();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static XInvitationDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XInvitationDocument>(uuID);
			}
		}

		// Calls the guild's members to fish with the player at the guild's pond.
		public void SendGuildFishInvitation()
		{
			string invitation = XStringDefineProxy.GetString("GuildFishInvitation");
			SentToGuild.Add(invitation);
			XSingleton<XDebug>.singleton.AddLog("no chat protocol for the invitation: ", invitation);
		}
	}
}
