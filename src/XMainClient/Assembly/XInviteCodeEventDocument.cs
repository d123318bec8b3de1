/*
 * Keeps the client-side state of the recruit (invite code) event and talks to the server about it.
 * LoadConfig reads limits and rewards from global config, then calls LoadTask, which sorts
 * activity-501 task rows into per-day lists for each role. ReqInfo, ReqReward, SendInviteCode and
 * ReqFriendList each send one RecruitRequest RPC tagged with request code 1 to 4. GetRespone
 * switches on the same code to update the shared fields, then redraws the main view or the friend
 * view only if it is open. A nonzero errorcode shows the error and leaves every field unchanged.
 */
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XUpdater;
using XUtliPoolLib;
namespace XMainClient
{
	internal class XInviteCodeEventDocument : XDocComponent
	{
		/// <summary>
		/// Returns the hash of the class name computed once in uuID.
		/// </summary>
		public override uint ID
		{
			get
			{
				return XInviteCodeEventDocument.uuID;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
		}

		protected override void OnReconnected(XReconnectedEventArgs arg)
		{
		}

		public void CopyText()
		{
			// Passes the cached recruitCode to the platform layer as a copy-to-clipboard request.
			// Before a code-1 reply arrives, recruitCode is still null.
			XSingleton<XUpdater.XUpdater>.singleton.XPlatform.SendGameExData("set_string_copy", this.recruitCode);
			XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("OPTION_COPY_SUCCESS"), "fece00");
		}

		public void OpenShop()
		{
			// ShopID comes from the config key Recruit_ShopID and is cast to a system id. Before
			// LoadConfig runs, the default is 500.
			DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem((XSysDefine)this.ShopID, 0UL);
		}

		public void ShowOpenTips()
		{
			DlgBase<AssemblyLetterlDlg, AssemblyLetterlBehaviour>.singleton.SetVisibleWithAnimation(true, null);
		}

		public void LoadConfig()
		{
			// These values replace the field defaults. LoadTask is called last because it sizes
			// its day lists from TaskDayMax.
			this.rewardList = XSingleton<XGlobalConfig>.singleton.GetSequenceList("Recruit_BoxReward", false);
			this.rewardPreviewList = XSingleton<XGlobalConfig>.singleton.GetIntList("Recruited_BoxPreview");
			this.NeedMaxNum = XSingleton<XGlobalConfig>.singleton.GetInt("Recruit_levelMax");
			this.TaskDayMax = XSingleton<XGlobalConfig>.singleton.GetInt("Recruit_TaskDayMax");
			this.ShopID = XSingleton<XGlobalConfig>.singleton.GetInt("Recruit_ShopID");
			this.openLevel = XSingleton<XGlobalConfig>.singleton.GetInt("Recruit_openLevel");
			this.LoadTask();
		}

		public void LoadTask()
		{
			List<SuperNewActivityTask.RowData> dataByActivityType = XTempActivityDocument.Doc.GetDataByActivityType(501U);
			// The lists are cleared first, so calling LoadTask again rebuilds them rather than
			// appending duplicates.
			this.taskGetter.Clear();
			this.taskNewbee.Clear();
			this.taskSender.Clear();
			// The bound is inclusive, so this makes TaskDayMax + 1 lists and a row's belong value
			// can be used directly as the index. With TaskDayMax 7, days 0 to 7 get lists. A row
			// with belong above TaskDayMax would index past the end.
			for (int i = 0; i <= this.TaskDayMax; i++)
			{
				this.taskGetter.Add(new List<SuperNewActivityTask.RowData>());
				this.taskNewbee.Add(new List<SuperNewActivityTask.RowData>());
				this.taskSender.Add(new List<SuperNewActivityTask.RowData>());
			}
			for (int j = 0; j < dataByActivityType.Count; j++)
			{
				SuperNewActivityTask.RowData rowData = dataByActivityType[j];
				// Type 1 goes to taskSender, 2 to taskGetter and 3 to taskNewbee. Rows of any
				// other type are dropped.
				switch (rowData.type)
				{
				case 2:
					this.taskGetter[(int)rowData.belong].Add(dataByActivityType[j]);
					break;
				case 3:
					this.taskNewbee[(int)rowData.belong].Add(dataByActivityType[j]);
					break;
				case 1:
					this.taskSender[(int)rowData.belong].Add(dataByActivityType[j]);
					break;
				}
			}
		}

		public void ReqTaskList()
		{
		}

		public void ReqInfo()
		{
			RpcC2G_RecruitRequest rpcC2G_RecruitRequest = new RpcC2G_RecruitRequest();
			// Request code 1 matches case 1 in GetRespone, which refreshes the code, the count,
			// the claimed chests and MyType.
			rpcC2G_RecruitRequest.oArg.request = 1U;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_RecruitRequest);
		}

		public void ReqReward(uint num)
		{
			RpcC2G_RecruitRequest rpcC2G_RecruitRequest = new RpcC2G_RecruitRequest();
			rpcC2G_RecruitRequest.oArg.request = 2U;
			// The chosen reward is identified by its score value. The reply's chest list replaces
			// GetedReward.
			rpcC2G_RecruitRequest.oArg.score = num;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_RecruitRequest);
		}

		public void SendInviteCode(string code)
		{
			RpcC2G_RecruitRequest rpcC2G_RecruitRequest = new RpcC2G_RecruitRequest();
			rpcC2G_RecruitRequest.oArg.request = 3U;
			rpcC2G_RecruitRequest.oArg.recruitcode = code;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_RecruitRequest);
		}

		public void ReqFriendList()
		{
			RpcC2G_RecruitRequest rpcC2G_RecruitRequest = new RpcC2G_RecruitRequest();
			rpcC2G_RecruitRequest.oArg.request = 4U;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_RecruitRequest);
		}

		/// <summary>
		/// Redraws the task panel only while the main view exists and is shown.
		/// </summary>
		public void refreshTask()
		{
			if (this.view != null && this.view.IsVisible())
			{
				this.view.SetupTaskPanel();
			}
		}

		public void GetRespone(RecruitRequestArg oArg, RecruitRequestRes oRes)
		{
			// On any server error, nothing below runs, so cached state keeps its previous values.
			if (oRes.errorcode != 0U)
			{
				XSingleton<UiUtility>.singleton.ShowErrorCode(oRes.errorcode);
				return;
			}
			switch (oArg.request)
			{
			case 1U:
				this.recruitCode = oRes.recruitcode;
				this.recruitNum = oRes.backrolenum;
				this.GetedReward = oRes.chest;
				this.MyType = oRes.masstype;
				if (this.view != null && this.view.IsVisible())
				{
					this.view.SetupUI();
				}
				break;
			case 2U:
				this.GetedReward = oRes.chest;
				if (this.view != null && this.view.IsVisible())
				{
					this.view.SetupUI();
				}
				break;
			case 3U:
				// After the code is accepted, the player gets system 108 opened. If the view is on
				// tab 2, it is moved to tab 3 before being redrawn.
				XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("SendInvideCodeSuccess"), "fece00");
				(XSingleton<XEntityMgr>.singleton.Player.Attributes as XPlayerAttributes).ReallyOpenSystem(108U);
				if (this.view != null && this.view.currentTabID == 2U)
				{
					this.view.currentTabID = 3U;
				}
				if (this.view != null && this.view.IsVisible())
				{
					this.view.SetupUI();
				}
				break;
			case 4U:
				// Only the friend view is redrawn for this reply. The main view is left alone.
				this.friendList = oRes.recruitlist;
				if (this.FirendView != null && this.FirendView.IsVisible())
				{
					this.FirendView.SetupPanel();
				}
				break;
			}
		}

		/// <summary>
		/// Hash of the class name, used as this component's ID.
		/// </summary>
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XInviteCodeEventDocument");

		public int openLevel = 60;

		public int NeedMaxNum = 10;

		public int tabState = 1;

		public int TaskDayMax = 7;

		/// <summary>
		/// Overwritten by masstype from a code-1 reply.
		/// </summary>
		public uint MyType = 1U;

		public int LMax;

		public int RMax = 500;

		public int ShopID = 500;

		public List<List<SuperNewActivityTask.RowData>> taskGetter = new List<List<SuperNewActivityTask.RowData>>();

		public List<List<SuperNewActivityTask.RowData>> taskNewbee = new List<List<SuperNewActivityTask.RowData>>();

		public List<List<SuperNewActivityTask.RowData>> taskSender = new List<List<SuperNewActivityTask.RowData>>();

		/// <summary>
		/// Claimed chest list. Replies to codes 1 and 2 replace it as a whole.
		/// </summary>
		public List<uint> GetedReward = new List<uint>();

		/// <summary>
		/// The view fields may be null. Every use checks them and checks visibility first.
		/// </summary>
		public AssemblyDlg view;

		public AssemblyFriendsDlg FirendView;

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		public SeqList<int> rewardList;

		public List<int> rewardPreviewList;

		public string recruitCode;

		public uint recruitNum;

		public List<RecruitDataOne> friendList;
	}
}
