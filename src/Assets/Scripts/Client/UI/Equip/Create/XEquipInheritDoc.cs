/*
 * Holds the state for the equipment inherit screen. Execute must load the Inheritgrading and
 * InheritType tables before the grouped tab data or the second-tab names are read. Grading rows
 * are grouped lazily by ItemType into EquipInheritData tabs, named from a '|'-separated string
 * entry. The selected profession, CurProf, chooses the entries within each tab. Item-change,
 * level-change, reconnect and scene-entry hooks recompute red points for that profession, but only
 * in the hall scene. Each recompute sets RedPointEquip and redraws the inherit handler.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;
namespace XMainClient
{
    public class XEquipInheritDoc : XDocComponent
    {
        public XEquipInheritHandler Handler;

        /// <summary>
        /// Component id is the hash of the type name, and the Doc getter uses it to find this
        /// instance.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XEquipInheritDoc");

        public override uint ID { get { return uuID; } }

        public static XEquipInheritDoc Doc
        {
            get
            {
                // Returns null if the registered component is missing or is not this type, because
                // of the as-cast.
                return XSingleton<XGame>.singleton.Doc.GetXComponent(uuID) as XEquipInheritDoc;
            }
        }


        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

        private static InheritType m_inheritTypeTab = new InheritType();
        private static InheritgradingTable m_inheritGradingTab = new InheritgradingTable();

        /// <summary>
        /// Queues both tables and runs the loader, so callback fires after they load. Static Table
        /// arrays are read by InitTabData and GetInheritSecondTabName.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/Inheritgrading", m_inheritGradingTab, false);
            AsyncLoader.AddTask("Table/InheritType", m_inheritTypeTab, false);
            AsyncLoader.Execute(callback);
        }

        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
        }

        protected override void EventSubscribe()
        {
            base.EventSubscribe();
            RegisterEvent(XEventDefine.XEvent_ItemChangeFinished, OnFinishItemChange);
            RegisterEvent(XEventDefine.XEvent_PlayerLevelChange, OnPlayerLevelChange);
        }

        public override void OnDetachFromHost()
        {
            base.OnDetachFromHost();
        }

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
            // Uses the level carried in the reconnect data, so red points match the server's view
            // after reconnecting.
            CheckLevelUp(arg.PlayerInfo.Brief.level);
        }

        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData != null)
            {
                // Skipped while player data is absent. The hall-scene gate inside
                // CheckRedPointByLevel still applies.
                CheckRedPointByLevel(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level);
            }
        }

        public void ReqInhrit(ulong CostEquipUid,uint type)
        {
            RpcC2G_ItemInherit rpc = new RpcC2G_ItemInherit();
            rpc.oArg.itemUID = CostEquipUid;
            rpc.oArg.inheritType = type;
            // Sends only the item uid and inherit type. The outcome arrives as an ItemInheritRes
            // handled by OnInheritBack.
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void OnInheritBack(TALNEVEX.ItemInheritRes oRes)
        {
            if (oRes.errorCode == TALNEVEX.ErrorCode.ERR_INVALID_REQUEST)
            {
                // Passes this class's full type name so the invalid-request handler can tell which
                // reply failed.
                string error = MethodBase.GetCurrentMethod().ReflectedType.FullName;
                XSingleton<UiUtility>.singleton.OnGetInvalidRequest(error);
                return;
            }
            if (oRes.errorCode != TALNEVEX.ErrorCode.SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorCode);
                return;
            }
           
            // Only a SUCCESS reply reaches here and redraws the panel.
            RefreshUI();
        }

        private List<string> m_tabOneName;
        public List<string> TabOneName
        {
            get
            {
                // Built once from the "InheritTabName" string, so "A|B|C" gives three names, where
                // index 0 names ItemType 1. Later changes to the string table are not picked up.
                if(m_tabOneName == null)
                {
                    m_tabOneName = new List<string>();
                    string[] str = XSingleton<XStringTable>.singleton.GetString("InheritTabName").Split('|');
                    for(int i = 0;i< str.Length;i++)
                    {
                        m_tabOneName.Add(str[i]);
                    }
                }
                return m_tabOneName;
            }
        }

        private List<EquipInheritData> m_EquipInheritData;
        public List<EquipInheritData> EquipInheritDataList
        {
            get
            {
                if(m_EquipInheritData == null)
                {
                    // Grouping happens on first access and is cached. The grading table therefore
                    // has to be loaded before anything reads this list.
                    InitTabData();
                }
                return m_EquipInheritData;
            }
        }

        private int mCurSelectProf = -1;
        public int CurProf
        {
            get
            {
               
                // -1 means not chosen yet. The first read takes the player's BasicTypeID, or 0
                // without player data, and keeps it from then on.
                if (mCurSelectProf == -1)
                {
                    if (XSingleton<XAttributeMgr>.singleton.XPlayerData != null)
                    {
                        mCurSelectProf = (int)XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID;
                    }
                    else
                    {
                        mCurSelectProf = 0;
                    }
                }                
              
                return mCurSelectProf;
            }
        }

        public static string GetInheritSecondTabName(InheritgradingTable.RowData inheritRow)
        {
            // Linear search returning the first row that matches both ItemType and InheritType, or
            // an empty string if none does.
            for (int i = 0; i < m_inheritTypeTab.Table.Length; i++)
            {
                var row = m_inheritTypeTab.Table[i];
                if (row.ItemType == inheritRow.ItemType
                    && row.InheritType == inheritRow.InheritType)
                {
                    return row.InheritName;
                }
            }
            return string.Empty;
        }

        public void RefreshEquipSuitListUIByProf(int prof, bool refreshUI)
        {
            // Acts only on a real change. With refreshUI false the new profession is stored
            // silently. Red points are not recomputed here.
            if (prof != mCurSelectProf)
            {
                mCurSelectProf = prof;
                if(refreshUI)
                {
                    RefreshUI();
                }
            }

        }
        private void RefreshUI()
        {
            if (XMainClient.UI.EquipCreateDlg.singleton.m_equipInheritHandler != null)
            {
                XMainClient.UI.EquipCreateDlg.singleton.m_equipInheritHandler.UpdateUI();
            }
        }
        private void InitTabData()
        {
            // Groups grading rows by ItemType in the order each type first appears. Rows of a
            // known type go to the existing group found by a linear scan.
            m_EquipInheritData = new List<EquipInheritData>();
            //Equip/Inheritgrading表数据分层
            for (int i = 0; i < m_inheritGradingTab.Table.Length; i++)
            {
                bool hadExit = false;
                InheritgradingTable.RowData row = m_inheritGradingTab.Table[i];
                for (int j = 0; j < m_EquipInheritData.Count; j++)
                {
                    if (m_EquipInheritData[j].TabType == row.ItemType)
                    {
                        hadExit = true;
                        m_EquipInheritData[j].Add(row);
                        break;
                    }
                }
                if (!hadExit)
                {
                    EquipInheritData data = new EquipInheritData();
                    data.Add(row);
                    data.TabType = row.ItemType;
                    // Names the tab only when a name exists for it. For example, ItemType 2 with
                    // names "A|B" gets "B", and ItemType 3 keeps the default TabName.
                    if (TabOneName.Count > row.ItemType - 1)
                    {
                        data.TabName = TabOneName[(int)row.ItemType - 1];
                    }
                    m_EquipInheritData.Add(data);
                }
            }
        }

        bool m_redPointEquip;
        public bool RedPointEquip
        {
            get
            {
                // Reports a red point only while the inherit system is open, whatever the stored
                // flag says.
                return XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_Equip_Inherit) && m_redPointEquip;
            }
            set
            {
                m_redPointEquip = value;
                // Each assignment asks the system manager to recompute the inherit red-point
                // state.
                XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_Equip_Inherit, true);
            }
        }

        public void CheckLevelUp(uint curLevel)
        {
            if (XSingleton<XSceneMgr>.singleton.GetSceneType(XSingleton<XScene>.singleton.SceneID) != TALNEVEX.SceneType.SCENE_HALL)
            {
                return;
            }
            CheckRedPointByLevel(curLevel);
        }

        private bool OnFinishItemChange(XEventArgs e)
        {
            if (XSingleton<XSceneMgr>.singleton.GetSceneType(XSingleton<XScene>.singleton.SceneID) != TALNEVEX.SceneType.SCENE_HALL)
            {
                // Returns false outside the hall without touching red points, and true after a
                // check.
                return false;
            }
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData != null)
            {
                CheckRedPointByLevel(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level);
            }
            return true;
        }

        private bool OnPlayerLevelChange(XEventArgs arg)
        {
            XPlayerLevelChangedEventArgs xp = arg as XPlayerLevelChangedEventArgs;
            CheckLevelUp(xp.level);
            return true;
        }
        void CheckRedPointByLevel(uint curLevel)
        {
            if(XSingleton<XSceneMgr>.singleton.GetSceneType(XSingleton<XScene>.singleton.SceneID) != TALNEVEX.SceneType.SCENE_HALL)
            {
                return;
            }
            // Each tab's flag is reset and then ORed over its entries for CurProf after each entry
            // updates against curLevel. For example, entries false and true make that tab true,
            // and any true tab makes RedPointEquip true.
            bool hasRedPoint = false;
            for(int i = 0;i < EquipInheritDataList.Count;i ++)
            {
                EquipInheritDataList[i].HadRedPoint = false;
                var sortInheritList = EquipInheritDataList[i].Get((uint)CurProf);
                for(int j = 0;j < sortInheritList.Count;j ++)
                {
                    var inheritData = sortInheritList[j];
                    inheritData.UpdateRedPoint(curLevel);
                    EquipInheritDataList[i].HadRedPoint |= inheritData.HadRedPoint;
                }
                hasRedPoint |= EquipInheritDataList[i].HadRedPoint;
            }
            RedPointEquip = hasRedPoint;
            // Redraws the panel so the tab markers reflect the new flags.
            RefreshUI();
        }
    }
}
