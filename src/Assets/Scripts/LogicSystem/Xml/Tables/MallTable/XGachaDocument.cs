/*
 * Holds the gacha tables and per-type gacha state, sends gacha queries, and drives a cutscene
 * around each draw result. Execute loads the config and prize tables into static fields that the
 * lookup methods read. SetGachaResultData takes a draw result: it caches the items, starts the
 * cutscene with the game camera on, and hides the UI shortly after. A timer then restores the UI
 * and shows the result frame just before the cutscene ends. HandleView is refreshed only when it
 * is set and visible.
 */
using System.Collections.Generic;
using UILib;
using UnityEngine;
using TALNEVEX;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
namespace XMainClient
{
	internal class XGachaDocument : XDocComponent
	{
		public override uint ID
		{
			get
			{
				return XGachaDocument.uuID;
			}
		}

		public GachaTable GachaConfig
		{
			get
			{
				return XGachaDocument.m_GachaTable;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			XGachaDocument.AsyncLoader.AddTask("Table/GachaConfig", XGachaDocument.m_GachaTable, false);
			XGachaDocument.AsyncLoader.AddTask("Table/GachaPrizeList", XGachaDocument.m_GachaPrizeList, false);
			XGachaDocument.AsyncLoader.Execute(callback);
		}

		/// <summary>
		/// Returns the first config row with a matching GachaType, or null when none matches.
		/// </summary>
		public GachaTable.RowData GetGachaTableByType(uint type)
		{
			for (int i = 0; i < XGachaDocument.m_GachaTable.Table.Length; i++)
			{
				if (XGachaDocument.m_GachaTable.Table[i].GachaType == type)
				{
					return XGachaDocument.m_GachaTable.Table[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Copies the items so later changes to itemList don't affect the cache, then plays the
		/// cutscene; the restore timer fires 0.05 s before the cutscene length, so the result frame
		/// appears as the cutscene finishes.
		/// </summary>
		public void SetGachaResultData(List<ItemBrief> itemList)
		{
			this.ShowGachaResultFrame = true;
			this.CachedGachaResult.Clear();
			for (int i = 0; i < itemList.Count; i++)
			{
				this.CachedGachaResult.Add(itemList[i]);
			}
			this.PlayLotteryCutscene("CutScene/Spirit_lottery_cutscene_fall_diamond_JP_Niudan", false, true);
			XSingleton<XTimerMgr>.singleton.SetTimer(XSingleton<XCutScene>.singleton.Length - 0.05f, new XTimerMgr.ElapsedEventHandler(this.RestoreGachaUI), null);
		}

		/// <summary>
		/// Stores the given list itself, not a copy; the previous list object is emptied first, so
		/// any holder of that old list sees it empty.
		/// </summary>
		public void SetGachaData(List<GachaTypeInfo> list)
		{
			this.GachaData.Clear();
			this.GachaData = list;
			if (this.HandleView != null && this.HandleView.IsVisible())
			{
				this.HandleView.RefreshUi();
			}
		}

		/// <summary>
		/// Linear search by type; returns null when no entry matches, including before any
		/// SetGachaData.
		/// </summary>
		public GachaTypeInfo QueryGachaDataByType(uint type)
		{
			for (int i = 0; i < this.GachaData.Count; i++)
			{
				if (type == this.GachaData[i].type)
				{
					return this.GachaData[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Reverses PlayLotteryCutscene: turns the game camera off, restores the hidden UI, then
		/// shows the result frame if the handler view is open.
		/// </summary>
		private void RestoreGachaUI(object o)
		{
			XSingleton<XScene>.singleton.GameCamera.UnityCamera.enabled = false;
			XSingleton<UIManager>.singleton.RestoreAllUIWithOutCall();
			if (this.HandleView != null && this.HandleView.IsVisible())
			{
				this.HandleView.ShowResultFrame();
			}
		}

		private void RestoreUI(object o = null)
		{
			XSingleton<XScene>.singleton.GameCamera.UnityCamera.enabled = false;
			XSingleton<UIManager>.singleton.RestoreAllUIWithOutCall();
		}

		public void QueryGachaInfo(uint gachaType)
		{
			RpcC2G_querygacha rpcC2G_querygacha = new RpcC2G_querygacha();
			rpcC2G_querygacha.oArg.query_type = GachaQueryType.GachaQueryInfo;
			rpcC2G_querygacha.oArg.type = gachaType;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_querygacha);
		}

		/// <summary>
		/// Drops the request if the last sent draw was under 3 seconds ago by Time.time; e.g. a
		/// call at 10.0 then one at 12.5 sends only the first. ShowGachaResultFrame is set only for
		/// requests that are actually sent.
		/// </summary>
		public void SendGaChaRpc(uint gachaType, GachaQueryType queryType)
		{
			if ((Time.time - this.LastGachaTime) < 3f)
			{
				return;
			}
			this.ShowGachaResultFrame = true;
			this.LastGachaTime = Time.time;
			RpcC2G_querygacha rpcC2G_querygacha = new RpcC2G_querygacha();
			rpcC2G_querygacha.oArg.query_type = queryType;
			rpcC2G_querygacha.oArg.type = gachaType;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_querygacha);
		}

		private void RestoreGachaResultUI(object o)
		{
			int num = (int)o;
		}

		/// <summary>
		/// Returns null when the effect manager creates nothing; otherwise plays the effect at the
		/// parent's origin with unit scale.
		/// </summary>
		public XFx CreateAndPlayFx(string path, Transform parent)
		{
			XFx xFx = XSingleton<XFxMgr>.singleton.CreateFx(path, null, true);
			if (xFx == null)
			{
				return null;
			}
			xFx.Play(parent, Vector3.zero, Vector3.one, 1f, true, false);
			return xFx;
		}

		/// <summary>
		/// Null input is ignored.
		/// </summary>
		public void DestroyFx(XFx fx)
		{
			if (fx == null)
			{
				return;
			}
			XSingleton<XFxMgr>.singleton.DestroyFx(fx, true);
		}

		/// <summary>
		/// Plays the same cutscene as a draw result but without fading at the end, and passes id to
		/// the timer callback.
		/// </summary>
		public void EpicSpriteShow(int id)
		{
			this.PlayLotteryCutscene("CutScene/Spirit_lottery_cutscene_fall_diamond_JP_Niudan", false, false);
			XSingleton<XTimerMgr>.singleton.SetTimer(XSingleton<XCutScene>.singleton.Length - 0.05f, new XTimerMgr.ElapsedEventHandler(this.RestoreGachaResultUI), id);
		}

		/// <summary>
		/// Turns the game camera on for the cutscene and hides all UI after 0.05 s rather than at
		/// once.
		/// </summary>
		private void PlayLotteryCutscene(string path, bool bFadeAtBegin, bool bFadeAtEnd)
		{
			XSingleton<XCutScene>.singleton.Start(path, bFadeAtBegin, bFadeAtEnd);
			XSingleton<XScene>.singleton.GameCamera.UnityCamera.enabled = true;
			XSingleton<XTimerMgr>.singleton.SetTimer(0.05f, new XTimerMgr.ElapsedEventHandler(this.HideAllUIWithOutCall), null);
		}

		private void HideAllUIWithOutCall(object o)
		{
			XSingleton<UIManager>.singleton.HideAllUIWithOutCall();
		}

		/// <summary>
		/// Collects the prize item ids whose period equals type into the shared showitemlist; every
		/// call returns that same list, and the next call refills it.
		/// </summary>
		public List<uint> ShowDropList(uint type)
		{
			this.showitemlist.Clear();
			for (int i = 0; i < XGachaDocument.m_GachaPrizeList.Table.Length; i++)
			{
				GachaPrizeList.RowData rowData = XGachaDocument.m_GachaPrizeList.Table[i];
				if (rowData.period == type)
				{
					this.showitemlist.Add(rowData.ItemID);
				}
			}
			return this.showitemlist;
		}

		/// <summary>
		/// Quality of the first prize row with this item id, or 1 when the item is not in the prize
		/// list.
		/// </summary>
		public uint CheckQuality(uint itemid)
		{
			for (int i = 0; i < XGachaDocument.m_GachaPrizeList.Table.Length; i++)
			{
				GachaPrizeList.RowData rowData = XGachaDocument.m_GachaPrizeList.Table[i];
				if (rowData.ItemID == itemid)
				{
					return rowData.ItemQuality;
				}
			}
			return 1u;
		}

		protected override void OnReconnected(XReconnectedEventArgs arg)
		{
		}

		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XGachaDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static GachaTable m_GachaTable = new GachaTable();

		private static GachaPrizeList m_GachaPrizeList = new GachaPrizeList();

		public List<ItemBrief> CachedGachaResult = new List<ItemBrief>();

		public List<GachaTypeInfo> GachaData = new List<GachaTypeInfo>();

		public GameMallGachaHandler HandleView;

		/// <summary>
		/// Time.time of the last draw request that was sent; used for the 3-second throttle.
		/// </summary>
		private float LastGachaTime;

		public bool ShowGachaResultFrame;

		public List<uint> showitemlist = new List<uint>();
	}
}
