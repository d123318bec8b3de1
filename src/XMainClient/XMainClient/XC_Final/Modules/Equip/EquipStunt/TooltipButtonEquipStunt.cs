/*
 * Tooltip action for equipment stunt, visible only if the stunt system is open and XEquipStuntDoc
 * reports the item's itemID as eligible. It never shows a red point, and a click runs the base
 * handling, then selects the main UID.
 */
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
    internal class TooltipButtonEquipStunt : TooltipButtonOperateBase
    {
        public override string GetButtonText()
        {
            return XStringDefineProxy.GetString("EquipStunt");
        }

        public override bool HasRedPoint(XItem item)
        {
            return false;
        }

        public override bool IsButtonVisible(XItem item)
        {
            if (!XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_Equip_Stunt))
            {
                return false;
            }
            return XEquipStuntDoc.Doc.IsCanStunt(item.itemID);
        }

        public override void OnButtonClick(ulong mainUID, ulong compareUID)
        {
            base.OnButtonClick(mainUID, compareUID);
            XEquipStuntDoc.Doc.SelectEquip(mainUID);
        }
    }
}
