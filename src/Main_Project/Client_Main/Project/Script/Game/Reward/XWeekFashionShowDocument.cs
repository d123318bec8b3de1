/*
 * Client-side state for a weekly fashion show: it sends requests to the server, keeps the replies
 * in one WeekFashionServerData for the player's own entry and one WeekFashionVsData for a
 * two-sided pairing, and refreshes the dialogs when they are open. Asking for show info leads to
 * OnGetFashionShowInfo, which builds data and then requests the history and the player's
 * appearance with type 7. A pairing reply goes to OnGetFashionShowVsInfo, which rebuilds both
 * sides and requests their appearances with types 8 and 9. OnGetUnitAppearance sorts each reply by
 * that type. The type 9 reply either opens or refreshes the vs dialog, or plays SetDummyAni for
 * goodroleid. OnGetHistory, OnCompetitionSuccess and the type 7 reply write into data, so they
 * rely on the show info reply having created it first.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// The player's own entry: rank, like count, support value, join state, appearance and history,
    /// filled by initClientFashionShowData, OnGetHistory and the type 7 appearance reply.
    /// </summary>
    public class WeekFashionServerData
    {
        public TALNEVEX.UnitAppearance unit;
        public int myrank;
        public int support;
        public int nowticket;
        public ulong roleid;
        public bool state;
        public List<WeekFashionHistoryData> list;
    }
    public class WeekFashionHistoryData
    {
        public ulong roleid;
        public string rolename;
        public int time;
    }
    /// <summary>
    /// One side of a pairing; pro holds a role type and falls back to ROLE_WUTONG when no
    /// appearance is available.
    /// </summary>
    public class WeekFashionRoleData
    {
        public TALNEVEX.UnitAppearance unit;
        public ulong roleid;
        public string rolename;
        public int pro;
        public bool isfriend;
    }
    public class WeekFashionVsData
    {
        public WeekFashionRoleData left;
        public WeekFashionRoleData right;
        /// <summary>
        /// Updated only when OnGetFashionShowVsInfo is called with refreshdata true, and otherwise
        /// kept from earlier replies because vsdata is reused.
        /// </summary>
        public int ticketnum;
    }
    internal class XWeekFashionShowDocument : XDocComponent
    {
        WeekFashionServerData data = null;//服务端数据
        WeekFashionVsData vsdata = null;
        /// <summary>
        /// Both dialogs are assigned from outside; every refresh below checks them for null and
        /// visibility first.
        /// </summary>
        public WeekFashionShowDlg dlg = null;
        public WeekFashionVs vsdlg = null;
        /// <summary>
        /// The role id passed to the latest OnGetFashionShowVsInfo; zero means the vs dialog is
        /// opened or refreshed, and any other value means SetDummyAni is played for that role.
        /// </summary>
        private ulong goodroleid = 0;

        public override uint ID
        {
            get
            {
                return uuID;
            }
        }
        public WeekFashionServerData ServerData
        {
            get
            {
                return data;
            }
        }
        public WeekFashionVsData VsServerData
        {
            get
            {
                return vsdata;
            }
        }

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
        }

        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XWeekFashionShowDocument");

        public void OnChangeClick()
        {
            RpcC2M_CharmShowPkChange rpc = new RpcC2M_CharmShowPkChange(); XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void CompetitionClick()
        {
            RpcC2G_CharmShowJoin rpc = new RpcC2G_CharmShowJoin(); XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void GetFashionShowInfo()
        {
            RpcC2G_CharmShowData rpc = new RpcC2G_CharmShowData(); XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void GetFashionVsInfo()
        {
            // Sends the same request type as GoodClick but with roleid 0, a value GoodClick never
            // sends.
            RpcC2G_CharmShowLikeNew rpc = new RpcC2G_CharmShowLikeNew(); rpc.oArg.roleid = 0; XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void GetUnitAppearance(ulong roleid, int type)
        {
            // The type is carried back in oArg to OnGetUnitAppearance, which routes the reply by
            // it: 7 to the own entry, 8 to the left side, 9 to the right.
            RpcC2M_GetUnitAppearanceNew rpc = new RpcC2M_GetUnitAppearanceNew(); rpc.oArg.roleid = roleid; rpc.oArg.type = (uint)type;
            rpc.oArg.mask = 17301711u;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void AddFriend(ulong roleid)
        {
            RpcC2M_AddFriendNew rpc = new RpcC2M_AddFriendNew(); rpc.oArg.friendroleid = roleid; XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void GoodClick(ulong roleid)
        {
            if (roleid == 0)
                return;
            RpcC2G_CharmShowLikeNew rpc = new RpcC2G_CharmShowLikeNew();
            rpc.oArg.roleid = roleid;
            // A name is attached only when roleid matches a current side; if both sides match, the
            // right name wins because it is set last.
            if (vsdata != null && vsdata.left != null && roleid == vsdata.left.roleid)
                rpc.oArg.name = vsdata.left.rolename;
            if (vsdata != null && vsdata.right != null && roleid == vsdata.right.roleid)
                rpc.oArg.name = vsdata.right.rolename;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        void initClientFashionShowData(CharmShowData oRes)
        {
            // data is replaced before the player check, so without a player it stays empty with
            // roleid 0 and no history is requested.
            data = new WeekFashionServerData();
            if (XSingleton<XEntityMgr>.singleton.Player == null || XSingleton<XEntityMgr>.singleton.Player.Attributes == null)
                return;
            data.roleid = XSingleton<XEntityMgr>.singleton.Player.Attributes.RoleID;
            data.myrank = (int)oRes.rank;
            data.nowticket = (int)oRes.likenum;
            data.state = oRes.isjoin;
            data.support = (int)oRes.star;
            // Sent after the fields are set; OnGetHistory fills the list of this same data object.
            RpcC2G_CharmShowHistory rpc = new RpcC2G_CharmShowHistory();
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        void initClientFashionShowVSData(CharmShowPkRes oRes)
        {
            // The object is kept so ticketnum survives, but both sides are always replaced, which
            // drops their old unit and name.
            if (vsdata == null)
            {
                vsdata = new WeekFashionVsData();
            }
            vsdata.left = new WeekFashionRoleData();
            vsdata.left.roleid = oRes.roleidl;
            vsdata.right = new WeekFashionRoleData();
            vsdata.right.roleid = oRes.roleidr;
        }

        public void OnCompetitionSuccess()
        {
            data.state = true;
            if(dlg!=null && dlg.IsVisible())
            {
                dlg.RefreshButton();
            }
        }

        int hismax = 50;
        public void OnGetHistory(CharmShowHistoryRes oRes)
        {
            data.list = new List<WeekFashionHistoryData>();
            int count = 0;
            // The server list is walked from its end, and count is tested before it is increased,
            // so hismax + 1 rows are kept; for example, 60 entries give indices 59 down to 9,
            // which is 51 rows.
            for (int i = oRes.data.Count - 1; i >= 0; i--)
            {
                if(count>hismax)
                {
                    break;
                }
                count++;
                CharmShowHistory tmp = oRes.data[i];
                WeekFashionHistoryData d = new WeekFashionHistoryData();
                d.roleid = tmp.roleid;
                d.rolename = tmp.name;
                d.time = (int)tmp.time;
                data.list.Add(d);
            }
        }

        public void OnGetFashionShowInfo(CharmShowData oRes)
        {
            initClientFashionShowData(oRes);
            // Type 7 marks this as the own-entry appearance, handled in OnGetUnitAppearance.
            GetUnitAppearance(data.roleid, 7);
        }

        public void OnGetFashionShowVsInfo(CharmShowPkRes oRes, bool refresh = true, ulong roleid = 0, bool refreshdata = false)
        {
            initClientFashionShowVSData(oRes);
            if (refreshdata)
                vsdata.ticketnum = (int)oRes.likenum;
            goodroleid = roleid;
            // A side with id 0 is cleared locally instead of being requested.
            if (vsdata.left.roleid == 0)
                SetUnitNull(true);
            else
                GetUnitAppearance(vsdata.left.roleid, 8);
            if (vsdata.right.roleid == 0)
                SetUnitNull(false);
            else
                GetUnitAppearance(vsdata.right.roleid, 9);
            // An empty right side gets no type 9 reply, and that reply is what updates the vs
            // dialog, so the update is done here instead. It is done only when the dialog is
            // already visible: this path does not open it.
            if (vsdata.right.roleid == 0 && vsdlg != null && vsdlg.IsVisible())
            {
                if (goodroleid == 0)
                {
                    vsdlg.Refresh(null);
                }
                else
                {
                    vsdlg.SetDummyAni(goodroleid);
                }
            }
        }

        /// <summary>
        /// Resets one side to the same placeholder used for a null appearance: no unit, an empty
        /// name, id 0 and ROLE_WUTONG.
        /// </summary>
        void SetUnitNull(bool left)
        {
            if(left)
            {
                vsdata.left.unit = null;
                vsdata.left.rolename = "";
                vsdata.left.roleid = 0;
                vsdata.left.pro = (int)RoleType.ROLE_WUTONG;
                return;
            }
            vsdata.right.unit = null;
            vsdata.right.rolename = "";
            vsdata.right.roleid = 0;
            vsdata.right.pro = (int)RoleType.ROLE_WUTONG;
        }

        //获取到玩家的造型信息
        public void OnGetUnitAppearance(GetUnitAppearanceArg oArg, GetUnitAppearanceRes oRes)
        {
            // The own-entry reply stores the appearance and redraws dlg if it is shown.
            if (oArg.type == (uint)7)
            {
                data.unit = oRes.UnitAppearance;
                if (dlg != null && dlg.IsVisible())
                {
                    dlg.Refresh();
                }
            }
            // A left-side reply only fills data; the dialog is updated from the right-side reply.
            if (oArg.type == (uint)8)
            {
                vsdata.left.unit = oRes.UnitAppearance;
                if (oRes.UnitAppearance == null)
                {
                    vsdata.left.rolename = "";
                    vsdata.left.pro = (int)RoleType.ROLE_WUTONG;
                }
                else
                {
                    vsdata.left.rolename = oRes.UnitAppearance.unitName;
                    vsdata.left.pro = (int)oRes.UnitAppearance.unitType;
                }
            }
            if (oArg.type == (uint)9)
            {
                vsdata.right.unit = oRes.UnitAppearance;
                if (oRes.UnitAppearance == null)
                {
                    vsdata.right.rolename = "";
                    vsdata.right.pro = (int)RoleType.ROLE_WUTONG;
                }
                else
                {
                    vsdata.right.rolename = oRes.UnitAppearance.unitName;
                    vsdata.right.pro = (int)oRes.UnitAppearance.unitType;
                }
                // The right-side reply drives the UI. When goodroleid is zero, the vs dialog
                // singleton is opened with animation if it is hidden, or else refreshed. When
                // goodroleid is set, SetDummyAni plays only if vsdlg is already visible.
                if (goodroleid == 0)
                {
                    if (!DlgBase<WeekFashionVs, WeekFashionVsBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<WeekFashionVs, WeekFashionVsBehaviour>.singleton.SetVisibleWithAnimation(true, null);
                    }
                    else
                    {
                        if (vsdlg != null && vsdlg.IsVisible())
                        {
                            vsdlg.Refresh(null);
                        }
                    }
                }
                else
                {
                    if (vsdlg != null && vsdlg.IsVisible())
                    {
                        vsdlg.SetDummyAni(goodroleid);
                    }
                }
            }
        }
    }
}
