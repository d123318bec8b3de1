/*
 * Holds the widgets for one role slot of the weekly fashion screens. The constructor finds four of
 * them under the given transform. The versus behaviour then fills in the snapshot and frame fields
 * from elsewhere in its hierarchy.
 */
using XUtliPoolLib;
using UnityEngine;
using UILib;

namespace XMainClient.UI
{
    public class WeekFashionRolePanel
    {
        public IXUIButton add;
        public IXUISprite good;
        public IXUILabel rolename;
        public IXUISprite spr;
        public IUIDummy snap;
        public IXUISprite CharacterFrame;
        public IUIDummy spritesnap;
        /// <summary>
        /// Binds only the controls found under t. snap, spritesnap and CharacterFrame stay null
        /// until the owner assigns them.
        /// </summary>
        public WeekFashionRolePanel(Transform t)
        {
            add = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(t,"AddBtn");
            good = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(t, "dianzan");
            rolename = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(t, "t");
            spr = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(t, "TX");
        }
    }
}
