/*
 * Names the numeric system ids, with related systems in nearby numbers, and ToInt gives the raw
 * number back.
 */
namespace XUtliPoolLib
{
	// The game's systems, by the ids the server opens them with.
	public enum XSysDefine
	{
		/// <summary>
		/// Values are explicit and sparse: casting an unlisted int such as 100 still yields an
		/// XSysDefine, just one with no name.
		/// </summary>
		XSys_Fashion = 30,
		XSys_Mall_Tear = 40,
		XSys_Mall_CharmPK = 41,
		XSys_GameMall_Gacha = 42,
		XSys_Equip_Inherit = 50,
		XSys_Equip_Reforge = 51,
		XSys_Equip_Stunt = 52,
		XSys_GuildHall = 60,
		XSys_GuildRelax = 61,
		XSys_GuildFish_Double = 62,
		XSys_GuildBoon_RedPacket = 63,
		XSys_MilitaryRank = 70,
		XSys_Photo_Share = 80,
		XSys_Recruit_Main = 105,
		XSys_Recruit_Task1 = 106,
		XSys_Recruit_Task2 = 107,
		XSys_Recruit_Task3 = 108,
		XSys_SpriteSystem = 110,
		XSys_BattlePass = 120,
		XSys_DragonSpirit = 130,
		XSys_DragonSpiritLevelUp = 131,
		XSys_DragonNest_TopRune = 140,
		XSys_DragonNest_RedMaster = 141,
		XSys_Machine = 150,
		Xsys_RandomBoss = 160,
		XSys_RandBoss_WorldBoss = 161,
		XSys_RandBoss_RareBoss = 162,
		XSys_RandBoss_GuildBoss = 163,
		XSys_RandomBossInvited = 164,
		XSys_Activity_WorldBoss = 165,
		XSys_FashionAllRank = 170,
		XSys_WeekFashion = 171,
		XSys_MonsterPet = 180,
		XSys_AnniversaryTreasures = 190,
		XSys_ContinueChargeTwo = 200,
		XSys_ContinueChargeTwoShop = 201,
		XSys_CrossGVG = 210
	}

	public static class XSysDefineExtension
	{
		/// <summary>
		/// A plain cast, e.g. XSys_Machine gives 150 and XSys_CrossGVG gives 210.
		/// </summary>
		public static int ToInt(this XSysDefine sys)
		{
			return (int)sys;
		}
	}
}
