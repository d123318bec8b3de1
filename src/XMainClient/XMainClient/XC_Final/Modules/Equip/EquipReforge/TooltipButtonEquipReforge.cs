/*
 * Tooltip action that opens equipment reforge for an item. It is shown only when the reforge
 * system is open and XEquipReforgeDoc accepts the item's itemID, and it never shows a red point.
 * On click it runs the base handling, then selects the main item by its UID.
 */
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
    internal class TooltipButtonEquipReforge : TooltipButtonOperateBase
    {
        public override string GetButtonText()
        {
            return XStringDefineProxy.GetString("EquipReforge");
        }

        public override bool HasRedPoint(XItem item)
        {
			return false;
        }

        public override bool IsButtonVisible(XItem item)
        {
            if (!XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_Equip_Reforge))
            {
                return false;
            }
            return XEquipReforgeDoc.Doc.IsCanReforge(item.itemID);
        }

        public override void OnButtonClick(ulong mainUID, ulong compareUID)
        {
            base.OnButtonClick(mainUID, compareUID);
            XEquipReforgeDoc.Doc.SelectEquip(mainUID);
        }
    }
}
