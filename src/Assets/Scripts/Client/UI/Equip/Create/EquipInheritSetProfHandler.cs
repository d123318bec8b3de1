/*
 * Lets the player choose which main profession the equipment-inherit screen shows data for.
 * SetData builds (ProfID, ProfName) pairs from the main profession list and starts from the
 * inherit doc's CurProf. Both Refresh and a menu click pass the chosen id back into
 * XEquipInheritDoc, and only the click also redraws the screens.
 */
using System.Collections.Generic;
using UILib;
using UnityEngine;
using XMainClient.UI;

namespace XMainClient
{
    public class EquipInheritSetProfHandler : EquipSetBaseHandler
    {
        private XEquipInheritDoc m_doc;
       
        protected override void SetData()
        {
            m_curSelect = m_doc.CurProf;
            m_maxNum = (int)XGame.RoleCount;

            List<XUtliPoolLib.ProfSkillTable.RowData> list = XEquipCreateDocument.Doc.GetMainProfList();
            m_dataList = new List<XTuple<int, string>>();
            for (int i = 0; i < list.Count; i++)
            {
                m_dataList.Add(new XTuple<int, string>(list[i].ProfID, list[i].ProfName));
            }
        }

        protected override void Refresh()
        {
            // Passes false, so the doc only records the selection and the inherit panel is not
            // redrawn.
            m_doc.RefreshEquipSuitListUIByProf(m_curSelect, false);
        }

        protected override string PageName
        {
            get
            {
                // Looks up the display name from the current selection id rather than from
                // m_dataList.
                return XEquipCreateDocument.Doc.GetMainProfByID(m_curSelect).ProfName;
            }
        }

        protected override void Init()
        {
            // Assigned before base.Init so that the overrides reading m_doc find it set.
            m_doc = XEquipInheritDoc.Doc;
            base.Init();
        }

        protected override void OnClickProfMenuItem(IXUISprite _cb)
        {
            SetVisible(false);
            // The sprite ID carries the profession id, which is matched against each menu entry's
            // num.
            int selectIndex = (int)_cb.ID;
            for (int i = 0; i < mProfGoArr.Count; i++)
            {
                // Highlights only the entry whose num equals the clicked id and deselects all
                // others.
                mProfGoArr[i].select.SetActive(selectIndex == mProfGoArr[i].num);
            }
            SetText(XEquipCreateDocument.Doc.GetMainProfByID(selectIndex).ProfName);

            // Passes true, so a changed profession redraws the inherit panel at once. Picking the
            // same profession again does nothing here.
            m_doc.RefreshEquipSuitListUIByProf(selectIndex, true);
            //退化升级界面，也要刷新
            if (EquipCreateDlg.singleton.m_equipLevelUpHandler != null
                && EquipCreateDlg.singleton.m_equipLevelUpHandler.IsVisible())
            {
                // The level-up handler gets the same profession, but only while it is visible.
                EquipCreateDlg.singleton.m_equipLevelUpHandler.RefreshEquipSuitListUIByProf(selectIndex, true);
            }
        }
    }
}
