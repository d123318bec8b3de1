/*
 * Dialog behaviour that looks up its UI parts by path when Unity calls Awake. It keeps each part
 * in a public field for other code to use, and adds no logic of its own.
 */
using UILib;
using UnityEngine;

namespace XMainClient.UI
{
    class ThanksgivingBehaviour: XMainClient.UI.UICommon.DlgBehaviourBase
    {
        #region Thanksgiving
        /// TimeLabel
        public GameObject m_integral;
        public IXUILabel time_Label;

        /// Left
        public IXUILabel m_ProgBarNum;//进度条
        public IXUIProgress m_ProgBar; //进度条
        public IXUIButton m_leftgetbtn;
        public IXUIButton m_Rightgetbtn;
        public IXUILabel m_leftgetbtnLabel;
        public IXUILabel m_RightgetbtnLabel;
        public IXUIButton m_closedBtn;
        public IXUISprite m_Help;
        public IXUIButton m_shopBtn;
        public Transform m_leftGird;
        public Transform m_rightGird;


        public IXUISprite m_Block;
        public Transform m_Result;
        #endregion
        /// <summary>
        /// Every path except ResultFrame is under the "Main" child. Components are fetched by type
        /// name and cast to their interfaces, so a wrong name or path leaves the field null or
        /// throws.
        /// </summary>
        void Awake()
        {
            Transform tf = transform.Find("Main");
            m_Help = tf.Find("Left/wenhao").GetComponent("XUISprite") as IXUISprite;
            m_closedBtn = tf.Find("close").GetComponent("XUIButton") as IXUIButton;
            m_shopBtn = tf.Find("ShopBtn").GetComponent("XUIButton") as IXUIButton;
            m_leftGird = tf.Find("Left/Grid");
            m_rightGird = tf.Find("Right/GiftIcon");


            time_Label = tf.Find("Left/time").GetComponent("XUILabel") as IXUILabel;
            m_integral = tf.Find("Left/integral").gameObject;
            m_leftgetbtn = tf.Find("Left/btn").GetComponent("XUIButton") as IXUIButton;
            m_leftgetbtnLabel = tf.Find("Left/btn/name").GetComponent("XUILabel") as IXUILabel;

            m_Rightgetbtn = tf.Find("Right/btn").GetComponent("XUIButton") as IXUIButton;
            m_RightgetbtnLabel = tf.Find("Right/btn/Label").GetComponent("XUILabel") as IXUILabel;
            m_ProgBar = tf.Find("Right/ProgressBar").GetComponent("XUIProgress") as IXUIProgress;
            m_ProgBarNum = tf.Find("Right/ProgressBar/num").GetComponent("XUILabel") as IXUILabel;


            // ResultFrame is a sibling of Main, found from the dialog root, and Block is its
            // child.
            m_Result = transform.Find("ResultFrame");
            m_Block = m_Result.Find("Block").GetComponent("XUISprite") as IXUISprite;
        }

    }
}
