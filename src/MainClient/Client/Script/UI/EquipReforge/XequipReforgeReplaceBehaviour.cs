/*
 * Holds the widget references for the reforge replace dialog. Awake finds each widget by path
 * under this transform: close, reforge and replace buttons, and matching Left and Right columns
 * with an AttackValue object, a title, and a pool of attribute rows. It also finds two effect
 * parents, two tip labels, a cost label with icon, and the cost item slots. No logic runs here
 * besides the lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using UILib;
using XUtliPoolLib;

namespace XMainClient
{
    class XequipReforgeReplaceBehaviour : UI.UICommon.DlgBehaviourBase
    {
        public IXUIButton m_closedBtn = null;
        public IXUIButton m_replaceBtn = null;
        public IXUIButton m_reforgeBtn = null;
        public GameObject m_leftPPT = null;
        public GameObject m_rightPPT = null;
        public GameObject m_leftTitleGo = null;
        public GameObject m_rightTitleGo = null;
        public Transform m_leftFxParent = null;
        public Transform m_rightFxParent = null;
        public IXUILabel m_tips1Lab = null;
        public IXUILabel m_tips2Lab = null;
        public IXUILabel m_needGoldLab = null;
        public IXUISprite m_goldIcon = null;
        public List<GameObject> m_itemGoList = null;
        public XUIPool m_attrLeftTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool m_attrRightTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        void Awake()
        {
            m_closedBtn = transform.Find("ButtonClose").GetComponent("XUIButton") as IXUIButton;

            Transform tmp = transform.Find("Left");
            m_leftPPT = tmp.Find("AttackValue").gameObject;
            m_leftTitleGo = tmp.Find("TitleBefore").gameObject;
            // Each side clones its attribute rows from its own AttrTpl template, so the left and
            // right lists are pooled separately.
            m_attrLeftTplPool.SetupPool(tmp.Find("AttrParent").gameObject, tmp.Find("AttrParent/AttrTpl").gameObject, 5, false);

            tmp = transform.Find("Right");
            m_rightPPT = tmp.Find("AttackValue").gameObject;
            m_rightTitleGo = tmp.Find("TitleAfter").gameObject;
            m_attrRightTplPool.SetupPool(tmp.Find("AttrParent").gameObject, tmp.Find("AttrParent/AttrTpl").gameObject, 5, false);

            tmp = transform.Find("Tip");
            m_tips1Lab = tmp.Find("T").GetComponent<IXUILabel>();
            // The second tip label sits on the Tip node itself, while the first is its child T.
            m_tips2Lab = tmp.GetComponent<IXUILabel>();

            m_leftFxParent = transform.Find("LeftEffect");
            m_rightFxParent = transform.Find("RightEffect");

            tmp = transform.Find("Bottom");
            m_needGoldLab = tmp.Find("NeedGoldLab").GetComponent("XUILabel") as IXUILabel;
            m_goldIcon = tmp.Find("NeedGoldLab/Icon").GetComponent<IXUISprite>();

            m_reforgeBtn = tmp.Find("ReforgeBtn").GetComponent("XUIButton") as IXUIButton;
            m_replaceBtn = tmp.Find("ReplaceBtn").GetComponent("XUIButton") as IXUIButton;
            // The cost slots are collected once, in the child order of Bottom/Items.
            if (m_itemGoList == null)
            {
                tmp = tmp.Find("Items");
                m_itemGoList = new List<GameObject>();
                for (int i = 0; i < tmp.childCount; i++)
                {
                    m_itemGoList.Add(tmp.GetChild(i).gameObject);
                }
            }
        }
    }
}
