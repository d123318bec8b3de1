namespace XMainClient.UI
{
	// The guild fishing dialog's introduction: what fishing at the guild's pond gives at each guild
	// level. The guild level button shows it.
	internal class GuildFishIntroduceDlg : DlgHandlerBase
	{
		protected override string FileName
		{
			get
			{
				return "Guild/GuildFishIntroduce";
			}
		}
	}
}
