using XUtliPoolLib;

namespace XMainClient
{
	// The chat bubble over the entity's head: what it says.
	public class XCharacterShowChatComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_ShowChat");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public string Chat { get; private set; }

		public void AttachChatBubble()
		{
		}

		public void DealWithChat(string text)
		{
			Chat = text;
		}
	}
}
