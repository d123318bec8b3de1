/*
 * Pairs a guild buff with its stage and exposes both through plain get/set properties that the
 * constructor fills.
 */
namespace XMainClient
{
	public class BuffData
	{
		public TALNEVEX.GuildBuffData Buff
		{
			get
			{
				return this.m_buff;
			}
			set
			{
				this.m_buff = value;
			}
		}

		internal GuildBuffStage Stage
		{
			get
			{
				return this.m_stage;
			}
			set
			{
				this.m_stage = value;
			}
		}

		public BuffData(TALNEVEX.GuildBuffData buff, GuildBuffStage stage)
		{
			this.Buff = buff;
			this.Stage = stage;
		}

		private TALNEVEX.GuildBuffData m_buff;

		private GuildBuffStage m_stage;
	}
}
