/*
 * Fills a pet detail panel from XMonsterPetDocument and sends the player's follow and give-item
 * actions back to it. Init binds widgets and pools, and RegisterEvent hooks the close, follow and
 * give buttons. RefreshMonsterInfo reads the selected monster's client info and star rows to draw
 * its name, emotion bar, cost items, star row and attribute lines. Holding the give button sets a
 * flag that OnUpdate turns into repeated SendCostItem calls. PlayFx sets costItem so the following
 * refreshes animate only stars and attributes that changed. Effects are created in OnShow, hidden
 * on show, hide and stack refresh, and destroyed in OnUnload.
 */
using System;
using System.Collections.Generic;
using UILib;
using XUtliPoolLib;
using UnityEngine;
using XMainClient.UI;
namespace XMainClient
{
	public class MonsterDetailView : DlgHandlerBase
	{
		/// <summary>
		/// RefreshMonsterInfo fetches one star from this pool for each level up to the monster's
		/// maximum.
		/// </summary>
		private XUIPool m_starPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		private XUIPool m_attrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		private XUIPool m_itemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private IXUISprite m_closeBtn;

		private IUIDummy m_snapshot;

		/// <summary>
		/// Star count drawn by the last refresh; -1 until the first one, so any real star compares
		/// as changed.
		/// </summary>
		private int m_currentStar = -1;

		private XDummy m_dummy;

		private GameObject m_costItem;

		private IXUISprite m_followBtn;

		private IXUILabel m_followBtnLbl;

		private IXUISprite m_giveBtn;

		private IXUISlider m_emotionProcess;

		private IXUILabel m_briefLbl;

		private IXUILabel m_processValue;

		private IXUILabel m_petName;

		private IXUIScrollView m_scroll;

		protected XBillboardComponent _billboard;

		private XMonsterPetDocument m_doc;

		/// <summary>
		/// Set by PlayFx and cleared in OnHide; while true, refreshes play effects on a new star
		/// count and on changed attribute values.
		/// </summary>
		private bool costItem;

		/// <summary>
		/// One highlight effect per attribute row index, appended by RefreshMonsterInfo as rows
		/// appear and destroyed in OnUnload.
		/// </summary>
		private List<XFx> m_fxList = new List<XFx>();

		private XFx m_expBarFx;

		private Transform m_expBarRoot;

		private XFx m_expStarFx;

		private Transform m_starFxRoot;

		private IXUITweenTool m_starTween;

		private XFx m_heartFx;

		private GameObject m_redPoint;

		/// <summary>
		/// True while the give button is held down; the follow button, an item icon click and
		/// OnHide all clear it to stop repeated sends.
		/// </summary>
		private bool m_bStatus = false;

		private float m_lastClickTime = 0f;

		/// <summary>
		/// Minimum seconds between two give requests sent while the button stays held.
		/// </summary>
		private float m_cdTime = 0.2f;

		protected override void Init()
		{
			base.Init();
			this.m_doc = XMonsterPetDocument.Doc;
			this.m_closeBtn = (base.transform.Find("Right/Close").GetComponent("XUISprite") as IXUISprite);
			this.m_snapshot = (base.transform.Find("Left/Snapshot").GetComponent("UIDummy") as IUIDummy);
			this.m_costItem = base.transform.Find("Right/Bottom/Item").gameObject;
			this.m_followBtn = (base.transform.Find("Right/Bottom/Follow").GetComponent("XUISprite") as IXUISprite);
			this.m_followBtnLbl = (base.transform.Find("Right/Bottom/Follow/Label").GetComponent("XUILabel") as IXUILabel);
			this.m_giveBtn = (base.transform.Find("Right/Bottom/Give").GetComponent("XUISprite") as IXUISprite);
			this.m_emotionProcess = (base.transform.Find("Right/Process/Slider").GetComponent("XUISlider") as IXUISlider);
			this.m_briefLbl = (base.transform.Find("Right/IntroScroll/intro").GetComponent("XUILabel") as IXUILabel);
			this.m_scroll = (base.transform.Find("Right/IntroScroll").GetComponent("XUIScrollView") as IXUIScrollView);
			this.m_processValue = (base.transform.Find("Right/Process/ProcessValue").GetComponent("XUILabel") as IXUILabel);
			this.m_petName = (base.transform.Find("Left/Name").GetComponent("XUILabel") as IXUILabel);
			Transform starTpl = base.transform.Find("Left/StarTpl");
			this.m_starPool.SetupPool(starTpl.parent.gameObject, starTpl.gameObject, 3u, true);
			Transform attrTpl = base.transform.Find("Right/AttrTpl");
			this.m_attrPool.SetupPool(attrTpl.parent.gameObject, attrTpl.gameObject, 4u, true);
			this.m_itemPool.SetupPool(this.m_costItem.transform.parent.gameObject, this.m_costItem, 2u, true);
			this.m_starFxRoot = base.transform.Find("Left/StarPos");
			this.m_expBarRoot = base.transform.Find("Right/Process");
			this.m_starTween = (base.transform.Find("Left/StarPos").GetComponent("XUIPlayTween") as IXUITweenTool);
			// Red point on the give button, shown or hidden by each refresh.
			this.m_redPoint = this.m_giveBtn.transform.Find("RedPoint").gameObject;
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			this.m_closeBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnCloseBtnClicked));
			this.m_followBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnFollowBtnClicked));
			this.m_giveBtn.RegisterSpritePressEventHandler(new SpritePressEventHandler(this.OnGiveBtnPressed));
		}

		public override void UnRegisterEvent()
		{
			base.UnRegisterEvent();
		}

		public override void StackRefresh()
		{
			base.StackRefresh();
			// Only hides effects; it neither redraws the panel nor resets costItem.
			this.DisableAllFx();
		}

		protected override void OnShow()
		{
			base.OnShow();
			this.m_scroll.ResetPosition();
			// The avatar pool taken here is handed back in OnHide and OnUnload.
			base.Alloc3DAvatarPool("MonsterDetailView", 1u);
			// The effects are created only once and stopped at once; OnUnload nulls the fields so
			// a later show builds them again.
			if (this.m_expStarFx == null)
			{
				this.m_expStarFx = XSingleton<XFxMgr>.singleton.CreateUIFx("Effects/FX_Particle/UIfx/UI_feixing_Clip02", this.m_starFxRoot, false);
				this.m_expStarFx.Stop();
			}
			if (this.m_expBarFx == null)
			{
				this.m_expBarFx = XSingleton<XFxMgr>.singleton.CreateUIFx("Effects/FX_Particle/UIfx/UI_feixing_Clip01", this.m_expBarRoot, false);
				this.m_expBarFx.Stop();
			}
			if (this.m_heartFx == null)
			{
				this.m_heartFx = XSingleton<XFxMgr>.singleton.CreateUIFx("Effects/FX_Particle/UIfx/UI_songli", this.m_snapshot.transform.parent, false);
				this.m_heartFx.Position = new Vector3(this.m_heartFx.Position.x, this.m_heartFx.Position.y, -200f);
				this.m_heartFx.Stop();
			}
			this.DisableAllFx();
		}

		protected override void OnHide()
		{
			base.OnHide();
			// With m_dummy null, the next refresh passes null as the previous dummy to
			// CreateCommonEntityDummy.
			this.m_dummy = null;
			this.m_bStatus = false;
			base.Return3DAvatarPool();
			this.costItem = false;
			this.DisableAllFx();
		}

		public override void OnUnload()
		{
			base.OnUnload();
			this.m_dummy = null;
			this.m_bStatus = false;
			base.Return3DAvatarPool();
			// Each effect is destroyed only if it exists, and the fields are nulled afterwards so
			// OnShow's null checks recreate them.
			if (this.m_expBarFx != null)
			{
				XSingleton<XFxMgr>.singleton.DestroyFx(this.m_expBarFx, true);
			}
			if (this.m_expStarFx != null)
			{
				XSingleton<XFxMgr>.singleton.DestroyFx(this.m_expStarFx, true);
			}
			if (this.m_heartFx != null)
			{
				XSingleton<XFxMgr>.singleton.DestroyFx(this.m_heartFx, true);
			}
			for (int i = 0; i < this.m_fxList.Count; i++)
			{
				if (this.m_fxList[i] != null)
				{
					XSingleton<XFxMgr>.singleton.DestroyFx(this.m_fxList[i], true);
				}
			}
			this.m_fxList.Clear();
			this.m_expBarFx = null;
			this.m_expStarFx = null;
			this.m_heartFx = null;
		}

		private void DisableAllFx()
		{
			for (int i = 0; i < this.m_fxList.Count; i++)
			{
				if (this.m_fxList[i] != null)
				{
					this.m_fxList[i].SetActive(false);
				}
			}
			if (this.m_expBarFx != null)
			{
				this.m_expBarFx.SetActive(false);
			}
			if (this.m_expStarFx != null)
			{
				this.m_expStarFx.SetActive(false);
			}
			if (this.m_heartFx != null)
			{
				this.m_heartFx.SetActive(false);
			}
		}

		private void OnCloseBtnClicked(IXUISprite sp)
		{
			this.SetVisible(false);
		}

		private void OnFollowBtnClicked(IXUISprite sp)
		{
			// Sends 0 when the selected monster is already carried, otherwise its ID; the label is
			// updated only by the next refresh.
			this.m_bStatus = false;
			bool isCarried = this.m_doc.IsMonsterBeCarried(XMonsterPetDocument.Doc.CurrentSelectMonsterID);
			this.m_doc.SendCarryMonster(isCarried ? 0u : XMonsterPetDocument.Doc.CurrentSelectMonsterID);
		}

		/// <summary>
		/// Needs m_heartFx, which exists only between OnShow and OnUnload; setting costItem makes
		/// the next refreshes animate changes.
		/// </summary>
		public void PlayFx()
		{
			this.m_heartFx.SetActive(true);
			this.m_heartFx.Play(this.m_snapshot.transform.parent, Vector3.one, Vector3.one, 1f, true, false);
			this.costItem = true;
		}

		private bool OnGiveBtnPressed(IXUISprite sp, bool state)
		{
			// The state is true on press and false on release, so OnUpdate keeps sending only for
			// as long as the button is held.
			this.m_bStatus = state;
			return true;
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			// A request goes out only while the button is held, the document reports MesIsBack,
			// and at least m_cdTime real seconds have passed since the last one;
			// realtimeSinceStartup ignores the time scale.
			if (this.m_bStatus && this.m_doc.MesIsBack && Time.realtimeSinceStartup - this.m_lastClickTime >= this.m_cdTime)
			{
				this.m_lastClickTime = Time.realtimeSinceStartup;
				this.m_doc.SendCostItem();
			}
		}

		public void RefreshMonsterInfo(uint memberMonsterID)
		{
			// Stores the ID as the document's selection, which the follow button then reads.
			this.m_doc.CurrentSelectMonsterID = memberMonsterID;
			TALNEVEX.FollowerMonsterClient monsterClinetInfo = this.m_doc.GetMonsterClinetInfo(memberMonsterID);
			// Without client info the star count and percent stay 0, so the panel shows star 1
			// data, no lit stars and no attribute rows.
			uint star = 0u;
			float percent = 0f;
			if (monsterClinetInfo != null)
			{
				star = monsterClinetInfo.monster.star;
				percent = (float)monsterClinetInfo.percent;
			}
			// Stars are clamped to 1..6, so at star 6 both rows are the star 6 row. If either row
			// is missing, the method returns before any widget is changed.
			XUtliPoolLib.FollowerMonster.RowData monsterDataByStar = this.m_doc.GetMonsterDataByStar(memberMonsterID, (uint)Mathf.Clamp((float)star, 1f, 6f));
			if (monsterDataByStar == null)
			{
				return;
			}
			XUtliPoolLib.FollowerMonster.RowData nextStarData = this.m_doc.GetMonsterDataByStar(memberMonsterID, (uint)Mathf.Clamp((float)(star + 1u), 1f, 6f));
			if (nextStarData == null)
			{
				return;
			}
			SeqListRef<uint> itemcost = nextStarData.itemcost;
			// The red point needs a next row above the current star, which excludes the clamped
			// top level, and the document's own check.
			bool active = nextStarData.starlevel > star && this.m_doc.CheckPetUpdateRedPoint(nextStarData);
			this.m_redPoint.SetActive(active);
			this.m_petName.SetText(monsterDataByStar.name);
			if (this.m_doc.IsMonsterBeCarried(memberMonsterID))
			{
				this.m_followBtnLbl.SetText(XStringDefineProxy.GetString("MonsterPetCancel"));
			}
			else
			{
				this.m_followBtnLbl.SetText(XStringDefineProxy.GetString("MonsterPetCarry"));
			}
			this.m_emotionProcess.Value = percent;
			// A percent of 0.456 shows as "45.6%".
			this.m_processValue.SetText(Math.Round((double)(percent * 100f), 1) + "%");
			this.m_dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(this.m_dummPool, monsterDataByStar.enemyid, this.m_snapshot, this.m_dummy, 1f);
			this.m_itemPool.ReturnAll(false);
			// Each cost row holds the item ID in column 0 and the required count in column 1.
			// Items start at x -160 and step by the template width.
			for (int i = 0; i < itemcost.Count; i++)
			{
				GameObject itemObj = this.m_itemPool.FetchGameObject(false);
				itemObj.transform.localPosition = new Vector3((float)(-160 + i * this.m_itemPool.TplWidth), -222f, 0f);
				XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemObj, (int)itemcost[i, 0], (int)itemcost[i, 1], true);
				IXUISprite iconSp = itemObj.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
				iconSp.ID = (ulong)itemcost[i, 0];
				iconSp.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnIconClicked));
				IXUILabel numLbl = itemObj.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
				// The count turns red only when the bag holds fewer than required; otherwise the
				// label keeps what DrawItem wrote.
				if ((long)XBagDocument.BagDoc.GetItemCount((int)itemcost[i, 0]) < (long)((ulong)itemcost[i, 1]))
				{
					string redCount = "[ff0000]" + itemcost[i, 1] + "[-]";
					numLbl.SetText(redCount);
				}
			}
			this.m_briefLbl.SetText(XSingleton<UiUtility>.singleton.ReplaceReturn(monsterDataByStar.brief));
			this.m_starPool.ReturnAll(false);
			uint monsterMaxLevelByMonsterID = this.m_doc.GetMonsterMaxLevelByMonsterID(memberMonsterID);
			// Centres the star row. With 5 levels, baseX is 22 and 5/2*30 is 60, so stars sit at
			// -38, -8, 22, 52 and 82. With 4 levels, baseX is 35 and 4/2*30 is 60, so stars sit at
			// -25, 5, 35 and 65.
			int baseX = (monsterMaxLevelByMonsterID % 2u != 0u) ? 22 : 35;
			// This is the position of the highest lit star. It is used only when star is nonzero,
			// because star - 1 in unsigned arithmetic wraps at zero.
			Vector3 litStarPos = new Vector3((float)baseX - monsterMaxLevelByMonsterID / 2u * 30u + (star - 1u) * 30u, 168f, 1600f);
			for (int j = 0; j < monsterMaxLevelByMonsterID; j++)
			{
				GameObject starObj = this.m_starPool.FetchGameObject(false);
				starObj.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
				starObj.transform.localPosition = new Vector3((float)baseX - monsterMaxLevelByMonsterID / 2u * 30u + j * 30, 168f, 1600f);
				// The first star stars show their "On" child.
				starObj.transform.Find("On").gameObject.SetActive((long)j < (long)((ulong)star));
			}
			// The fly-to-star tween and both effects play only after a give, when the star count
			// differs from the last refresh and is nonzero.
			if (this.m_expBarFx != null && this.m_expStarFx != null && this.costItem && this.m_currentStar != (int)star && star != 0u)
			{
				this.m_starTween.SetPositionTweenPos(12, new Vector3(623f, -183f, 0f), litStarPos);
				this.m_starTween.ResetTween(true);
				this.m_starTween.PlayTween(true, -1f);
				this.m_expStarFx.SetActive(true);
				this.m_expStarFx.Play();
				this.m_expBarFx.SetActive(true);
				this.m_expBarFx.Play();
			}
			this.m_currentStar = (int)star;
			this.m_attrPool.ReturnAll(false);
			if (monsterClinetInfo != null)
			{
				for (int k = 0; k < monsterClinetInfo.monster.starattr.Count; k++)
				{
					GameObject attrObj = this.m_attrPool.FetchGameObject(false);
					attrObj.SetActive(true);
					attrObj.transform.localPosition = new Vector3(81f, (float)(94 - k * this.m_attrPool.TplHeight), 0f);
					IXUILabel nameLbl = attrObj.transform.Find("Name").GetComponent("XUILabel") as IXUILabel;
					// The player's profession gives the attack type. For magic attackers,
					// attribute 21 is summed under ID 11, while the name label still shows the
					// original ID.
					uint profID = (uint)XFastEnumIntEqualityComparer<TALNEVEX.RoleType>.ToInt(XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession);
					AttackType attackType = (AttackType)XSingleton<XEntityMgr>.singleton.RoleInfo.GetByProfID(profID).AttackType;
					nameLbl.SetText(XAttributeCommon.GetAttrStr((int)monsterClinetInfo.monster.starattr[k].id));
					uint attrID = monsterClinetInfo.monster.starattr[k].id;
					if (attrID == 21u && attackType == AttackType.MagicAttack)
					{
						attrID = 11u;
					}
					uint targetValue = 0u;
					// The target is the next star's total, or the current total at max level. Each
					// star row from 1 up adds column 2 of its first row whose column 0 matches.
					// For example, at star 1, if rows 1 and 2 give 10 and 15, the label reads
					// "value/25".
					uint targetStar = (star == monsterMaxLevelByMonsterID) ? star : (star + 1u);
					for (int starLevel = 1; starLevel <= (int)targetStar; starLevel++)
					{
						XUtliPoolLib.FollowerMonster.RowData starData = this.m_doc.GetMonsterDataByStar(memberMonsterID, (uint)starLevel);
						if (starData != null)
						{
							for (int j2 = 0; j2 < starData.attr.Count; j2++)
							{
								if (starData.attr[j2, 0] == attrID)
								{
									targetValue += starData.attr[j2, 2];
									break;
								}
							}
						}
					}
					IXUILabel valueLbl = attrObj.transform.Find("Name/Value").GetComponent("XUILabel") as IXUILabel;
					// When the list is shorter than k+1, a hidden effect is created under this row
					// and appended, keeping indexes aligned with rows.
					if (this.m_fxList.Count > k)
					{
						if (this.m_fxList[k] == null)
						{
							XFx fx = XSingleton<XFxMgr>.singleton.CreateUIFx("Effects/FX_Particle/UIfx/UI_mpd_01", attrObj.transform, false);
							fx.SetActive(false);
						}
					}
					else
					{
						XFx newFx = XSingleton<XFxMgr>.singleton.CreateUIFx("Effects/FX_Particle/UIfx/UI_mpd_01", attrObj.transform, false);
						this.m_fxList.Add(newFx);
						newFx.SetActive(false);
					}
					// The text before and after the update is compared, so only values that
					// changed play their effect after a give.
					string oldValueText = valueLbl.GetText();
					valueLbl.SetText(string.Format("{0}/{1}", monsterClinetInfo.monster.starattr[k].value, targetValue));
					if (this.costItem && oldValueText != valueLbl.GetText())
					{
						XFx attrFx = this.m_fxList[k];
						attrFx.SetActive(true);
						attrFx.Play(attrObj.transform, Vector3.one, Vector3.one, 1f, true, false);
					}
				}
			}
		}

		private void OnIconClicked(IXUISprite sp)
		{
			// Stops the held-give repeat, then opens the access panel for the item ID that the
			// refresh stored on the icon.
			this.m_bStatus = false;
			XSingleton<UiUtility>.singleton.ShowItemAccess((int)sp.ID, null, false);
		}
	}
}
