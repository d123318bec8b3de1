/*
 * Drives the guild fishing dialog. Its two frames switch between idle and fishing, and the buff
 * "roll" minigame and timed buff tips run on top of them. Show, hide and unload reset the shared
 * timer tokens, roll state and document caches, so a reopened dialog starts clean. Buffs queued in
 * the fishing document run through a loop: ProcessBuff picks one, ShowTipsAndProcessBuff plays the
 * tip tween, and when that tween finishes OnBuffTipShowFinished calls ProcessBuff again for the
 * next buff. Countdowns for the roll, the reduce-CD buff and the fishing progress bar all run as
 * one-shot XTimerMgr timers that re-arm themselves each tick until their value runs out.
 */
using System;
using System.Text;
using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI
{
	internal class GuildFishingDlg : UICommon.DlgBase<GuildFishingDlg, GuildFishingBehaviour>
	{
		/// <summary>
		/// Loaded on first read from the "RiskScrollEffectPath" config key and then cached. If the
		/// config returns an empty value, the lookup is repeated on every read.
		/// </summary>
		public string ScrollEffectPath
		{
			get
			{
				if (string.IsNullOrEmpty(m_scrollEffectPath))
				{
					m_scrollEffectPath = XSingleton<XGlobalConfig>.singleton.GetValue("RiskScrollEffectPath");
				}
				return this.m_scrollEffectPath;
			}
		}
		public override string fileName
		{
			get
			{
				return "Guild/GuildFishingDlg";
			}
		}
		public override int layer
		{
			get
			{
				return 1;
			}
		}
		public override bool autoload
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Gets the fishing, item and guild documents used throughout, starts with both quality
		/// effects hidden and the auto-fishing bar full, and creates the introduction sub-dialog
		/// under this dialog's transform.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			this._doc = XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID);
			this._itemDoc = XDocuments.GetSpecificDocument<XCharacterItemDocument>(XCharacterItemDocument.uuID);
			this._guildDoc = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);
			base.uiBehaviour.m_HighQualityFx.SetActive(false);
			base.uiBehaviour.m_LowQualityFx.SetActive(false);
			base.uiBehaviour.m_GuildAutoTimeProgress.value = 1f;
			DlgHandlerBase.EnsureCreate<GuildFishIntroduceDlg>(ref this._GuildFishIntroduceDlg, base.uiBehaviour.transform, true, null);
		}
		public override void RegisterEvent()
		{
			base.RegisterEvent();
			base.uiBehaviour.m_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseBtnClick));
			base.uiBehaviour.m_StartFishingBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnStartFishingBtnClick));
			// All three guild system buttons share OnSysBtnClick, which tells them apart by the
			// button ID.
			base.uiBehaviour.GetSysButton(XSysDefine.XSys_GuildHall).RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSysBtnClick));
			base.uiBehaviour.GetSysButton(XSysDefine.XSys_GuildRelax).RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSysBtnClick));
			base.uiBehaviour.GetSysButton(XSysDefine.XSys_CrossGVG).RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSysBtnClick));
			base.uiBehaviour.m_FishLevelBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnGuildLevelBtnClick));
			base.uiBehaviour.m_rollBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnRollClick));
			base.uiBehaviour.m_InviteMembersBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnInviteBtnClick));
			// The tip tween's finish event drives the buff loop. Both roll result tweens close the
			// roll widget when they finish.
			base.uiBehaviour.m_TipTween.RegisterOnFinishEventHandler(new OnTweenFinishEventHandler(this.OnBuffTipShowFinished));
			base.uiBehaviour.m_rollPerfectFxTween.RegisterOnFinishEventHandler(new OnTweenFinishEventHandler(this.OnEndRoll));
			base.uiBehaviour.m_rollFailFxTween.RegisterOnFinishEventHandler(new OnTweenFinishEventHandler(this.OnEndRoll));
		}
		protected override void OnShow()
		{
			base.OnShow();
			base.uiBehaviour.m_rollFxRoot.gameObject.SetActive(false);
			base.uiBehaviour.m_AutoFishingTips.SetActive(false);
			this._GuildFishIntroduceDlg.SetVisible(false);
			// EndRoll forces the roll state back to EndRolling, so the ProcessBuff call below can
			// start a fresh roll even if the dialog was hidden mid-roll.
			this.EndRoll();
			this.ClearRollingTimerAndCdTimer();
			XSingleton<XTimerMgr>.singleton.KillTimer(this.normalBuffTipTimer);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.pregressTimerToken);
			base.uiBehaviour.m_TipTween.ResetTween(true);
			this.ProcessBuff();
			// For each guild system button, the OpenAtLevel label is cleared first. The button is
			// shown white with the label hidden only when the player is in a guild, the guild
			// level reaches the unlock level, and the system is opened. Otherwise the label is
			// made visible.
			for (int i = 0; i < base.uiBehaviour.m_SysGuild.Length; i++)
			{
				XSysDefine xsysDefine = base.uiBehaviour.m_SysGuild[i];
				uint unlockLevel = XGuildDocument.GuildConfig.GetUnlockLevel(xsysDefine);
				IXUIButton sysButton = base.uiBehaviour.GetSysButton(xsysDefine);
				Transform openAtLevelTransform = ((IXUIObject)sysButton).gameObject.transform.Find("OpenAtLevel");
				IXUILabel openAtLevelLabel = null;
				IXUISprite buttonSprite = ((IXUIObject)sysButton).gameObject.GetComponent("XUISprite") as IXUISprite;
				if (openAtLevelTransform != null)
				{
					openAtLevelLabel = (openAtLevelTransform.GetComponent("XUILabel") as IXUILabel);
					openAtLevelLabel.SetText(string.Empty);
				}
				if (this._guildDoc.bInGuild && this._guildDoc.Level >= unlockLevel && XSingleton<XGameSysMgr>.singleton.IsSystemOpened(xsysDefine))
				{
					// Any exception while recoloring is logged with the button's object name, so
					// one bad button does not stop the rest of the loop.
					try
					{
						if (buttonSprite != null)
						{
							buttonSprite.SetColor(Color.white);
						}
						if (openAtLevelLabel != null)
						{
							openAtLevelLabel.SetVisible(false);
						}
					}
					catch (Exception ex)
					{
						XSingleton<XDebug>.singleton.AddErrorLog(((IXUIObject)sysButton).gameObject.name, null, null, null, null, null);
						XSingleton<XDebug>.singleton.AddErrorLog(ex.Message, null, null, null, null, null);
					}
				}
				else if (openAtLevelLabel != null)
				{
					openAtLevelLabel.SetVisible(true);
				}
			}
		}
		/// <summary>
		/// Leaves an active fishing session and unfreezes input before tearing down. It restores
		/// the main interface if loaded, resets buffRollExsitTime, clears document state and kills
		/// every timer except cdtimeToken before the base hide runs.
		/// </summary>
		protected override void OnHide()
		{
			if (this._doc.IsFishing)
			{
				this._doc.LeaveFishing();
				XSingleton<XInput>.singleton.Freezed = false;
			}
			this._GuildFishIntroduceDlg.SetVisible(false);
			base.uiBehaviour.m_GuildAutoTimeProgress.value = 0f;
			this._itemDoc.ToggleBlock(false);
			this.SetFishingTipsState(false);
			this.ShowTipsAndProcessBuff(false, false);
			this._doc.CacheFishersDataList.Clear();
			if (UICommon.DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsLoaded())
			{
				UICommon.DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.SetVisible(true, true);
			}
			this.buffRollExsitTime = XGuildFishingDocument.buffBtnExsitTime;
			base.uiBehaviour.m_HighQualityFx.SetActive(false);
			base.uiBehaviour.m_LowQualityFx.SetActive(false);
			this._doc.ClearAll();
			this.ClearRollingTimerAndCdTimer();
			XSingleton<XTimerMgr>.singleton.KillTimer(this.normalBuffTipTimer);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.pregressTimerToken);
			base.OnHide();
		}
		/// <summary>
		/// Unlike OnHide, this unfreezes input without checking IsFishing, destroys the scroll
		/// effect so the next BeginRoll recreates it, unloads the introduction sub-dialog, and also
		/// kills cdtimeToken.
		/// </summary>
		protected override void OnUnload()
		{
			if (this._doc.IsFishing)
			{
				this._doc.LeaveFishing();
			}
			XSingleton<XInput>.singleton.Freezed = false;
			this._itemDoc.ToggleBlock(false);
			this._doc.CacheFishersDataList.Clear();
			DlgHandlerBase.EnsureUnload<GuildFishIntroduceDlg>(ref this._GuildFishIntroduceDlg);
			this.SetFishingTipsState(false);
			if (this.m_scrollFx != null)
			{
				XSingleton<XFxMgr>.singleton.DestroyFx(this.m_scrollFx, true);
				this.m_scrollFx = null;
			}
			base.OnUnload();
			this._doc.ClearAll();
			this.ClearRollingTimerAndCdTimer();
			XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeToken);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.normalBuffTipTimer);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.pregressTimerToken);
		}
		public void SetVisibleFishingUIElements(bool show)
		{
			base.uiBehaviour.m_Bg.SetActive(show);
		}
		/// <summary>
		/// Hides the whole side grid when show is false and stops there. Otherwise it fills the
		/// red-packet button: the member badge appears only for count &gt; 0, and the name and
		/// invitation sprites come from row 0 of the red-packet system's NoticeText and NoticeIcon.
		/// The button ID is set to systemID so the main interface's click handler knows which
		/// system was pressed.
		/// </summary>
		public void RefreshRedPackBtn(XSysDefine systemID, bool show = false, int count = 0)
		{
			base.uiBehaviour.mSysGridHObj.SetActive(show);
			if (!show)
			{
				return;
			}
			OpenSystemTable.RowData systemOpen = XSingleton<XGameSysMgr>.singleton.GetSystemOpen(XSysDefine.XSys_GuildBoon_RedPacket);
			Transform redpackTransform = base.uiBehaviour.m_RedpackBtn.gameObject.transform;
			Transform memberTransform = redpackTransform.Find("Member");
			IXUILabel memberNumLabel = redpackTransform.Find("Member/Num").GetComponent("XUILabel") as IXUILabel;
			IXUISprite invitationSprite = redpackTransform.Find("Invatation").GetComponent("XUISprite") as IXUISprite;
			IXUISprite nameSprite = redpackTransform.Find("Name").GetComponent("XUISprite") as IXUISprite;
			IXUIButton redpackButton = redpackTransform.GetComponent("XUIButton") as IXUIButton;
			if (count > 0)
			{
				memberTransform.gameObject.SetActive(true);
				memberNumLabel.SetText(count.ToString());
			}
			else
			{
				memberTransform.gameObject.SetActive(false);
			}
			if (nameSprite.SetSprite(systemOpen.NoticeText[0, 1], systemOpen.NoticeText[0, 0], false, false))
			{
				nameSprite.MakePixelPerfect();
			}
			if (invitationSprite.SetSprite(systemOpen.NoticeIcon[0, 1], systemOpen.NoticeIcon[0, 0], false, false))
			{
				invitationSprite.MakePixelPerfect();
			}
			redpackButton.ID = (ulong)((long)systemID);
			redpackButton.RegisterClickEventHandler(new ButtonClickEventHandler(UICommon.DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.OnSysIconClicked));
			// The first NoticeEffect entry, if any, is attached over the grid. Otherwise any
			// existing effect is removed.
			if (systemOpen.NoticeEffect != null && systemOpen.NoticeEffect.Length > 0)
			{
				this.CreateXFX(systemOpen.NoticeEffect[0]);
				return;
			}
			this.DeleteXFX();
		}
		/// <summary>
		/// Keeps at most one grid effect. An effect with a different name is destroyed and
		/// replaced, one with the same name is kept, and in both cases its cached transform is
		/// placed 6 units above the grid origin.
		/// </summary>
		private void CreateXFX(string effectStr)
		{
			if (this._xfx != null && this._xfx.FxName != effectStr)
			{
				this.DeleteXFX();
			}
			if (this._xfx == null && !string.IsNullOrEmpty(effectStr) && base.uiBehaviour.mSysGridHObj != null)
			{
				this._xfx = XSingleton<XFxMgr>.singleton.CreateUIFx(effectStr, base.uiBehaviour.mSysGridHObj.transform, false);
			}
			Transform fxTransform = this._xfx.GetPrivateField("m_TransformCache") as Transform;
			if (fxTransform != null)
			{
				fxTransform.localPosition = new Vector3(0f, 6f, 0f);
			}
		}
		private void DeleteXFX()
		{
			if (this._xfx != null)
			{
				XSingleton<XFxMgr>.singleton.DestroyFx(this._xfx, true);
				this._xfx = null;
			}
		}
		/// <summary>
		/// Stops the roll countdown and the CD tip countdown. Many paths call this before starting
		/// a new countdown so two timers never update the tip label at once.
		/// </summary>
		private void ClearRollingTimerAndCdTimer()
		{
			XSingleton<XTimerMgr>.singleton.KillTimer(this._rollingBuffTimeToken);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeTipToken);
		}
		/// <summary>
		/// Updates the guild level, bait stock and current fisher count. The no-bait marker is
		/// shown only when the stock is exactly zero.
		/// </summary>
		public void Refresh()
		{
			this._itemDoc.ToggleBlock(false);
			base.uiBehaviour.m_GuildLevelNum.SetText(this._guildDoc.Level.ToString());
			ulong itemCount = XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID);
			base.uiBehaviour.m_StoshNum.SetText(itemCount.ToString());
			base.uiBehaviour.m_NoStoshOnTop.SetActive(itemCount == 0UL);
			base.uiBehaviour.m_CurFishingMemberNumLb.SetText(this._doc.CacheFishersDataList.Count.ToString());
			// Each config row is (min fishers, max fishers, percent). For example, rows (1,5,10)
			// and (6,10,20) with 7 fishers show "20%". With no loop break, the last matching row
			// wins when ranges overlap, and the label keeps its old text when no row matches.
			SeqList<int> sequence3List = XSingleton<XGlobalConfig>.singleton.GetSequence3List("GuildFishPeopleTips", false);
			for (int i = 0; i < sequence3List.Count; i++)
			{
				int minFishers = sequence3List[i, 0];
				int maxFishers = sequence3List[i, 1];
				int rareRatePercent = sequence3List[i, 2];
				if (minFishers <= this._doc.CacheFishersDataList.Count && this._doc.CacheFishersDataList.Count <= maxFishers)
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(rareRatePercent);
					stringBuilder.Append("%");
					base.uiBehaviour.m_RareRateAdditionLb.SetText(stringBuilder.ToString());
				}
			}
		}
		/// <summary>
		/// Walks the buff list from the end. The first Active buff is moved to Rolling and starts
		/// the roll minigame with its countdown. Only if there is none does the first buff in
		/// CounitngEndTime get its tip shown. At most one buff is handled per call, and the
		/// tip-tween finish callback calls this again.
		/// </summary>
		public void ProcessBuff()
		{
			for (int i = this._doc.GuildFishBuffDatasList.Count - 1; i >= 0; i--)
			{
				BuffData buffData = this._doc.GuildFishBuffDatasList[i];
				if (buffData.Buff != null && buffData.Stage == GuildBuffStage.Active)
				{
					buffData.Stage = GuildBuffStage.Rolling;
					this.BeginRoll();
					this.ClearRollingTimerAndCdTimer();
					this.ShowTipsAndProcessBuff(true, true);
					this.RollingBuff(buffData);
					return;
				}
			}
			for (int j = this._doc.GuildFishBuffDatasList.Count - 1; j >= 0; j--)
			{
				BuffData countingBuffData = this._doc.GuildFishBuffDatasList[j];
				if (countingBuffData.Buff != null && countingBuffData.Stage == GuildBuffStage.CounitngEndTime)
				{
					this.GuildShowBuffTips(countingBuffData);
					return;
				}
			}
		}
		/// <summary>
		/// Runs only from EndRolling, so repeated calls while a roll is on screen do nothing. It
		/// creates the scroll effect once and reuses it later, plays tween groups 10 and 4, stops
		/// any result tween still playing, starts the dice sounds, and resets the countdown to
		/// buffBtnExsitTime.
		/// </summary>
		public void BeginRoll()
		{
			if (this._gameRollBuffState == GuildFishingDlg.RollBuffState.EndRolling)
			{
				this._gameRollBuffState = GuildFishingDlg.RollBuffState.Rolling;
				base.uiBehaviour.m_rollBtn.SetEnabled(true);
				base.uiBehaviour.m_rollFxRoot.gameObject.SetActive(false);
				base.uiBehaviour.m_roll.SetActive(true);
				base.uiBehaviour.m_rollBarGo.SetActive(true);
				if (this.m_scrollFx == null)
				{
					this.m_scrollFx = XSingleton<XFxMgr>.singleton.CreateFx(this.ScrollEffectPath, null, true);
				}
				else
				{
					this.m_scrollFx.SetActive(true);
				}
				this.m_scrollFx.Play(base.uiBehaviour.m_rollFx.Find("FX"), Vector3.one, Vector3.one, 1f, true, false);
				base.uiBehaviour.m_rollTween.SetTweenGroup(10);
				base.uiBehaviour.m_rollTween.PlayTween(true, -1f);
				base.uiBehaviour.m_rollTween.SetTweenGroup(4);
				base.uiBehaviour.m_rollTween.PlayTween(true, -1f);
				base.uiBehaviour.m_rollPerfectFxTween.StopTween();
				base.uiBehaviour.m_rollFailFxTween.StopTween();
				XSingleton<XAudioMgr>.singleton.PlayUISound("Audio/UI/UI_Button_Dice", true, AudioChannel.DIALOG);
				XSingleton<XAudioMgr>.singleton.PlayUISound("Audio/UI/UI_Loop_Dice", true, AudioChannel.BK_MUSIC);
				this.buffRollExsitTime = XGuildFishingDocument.buffBtnExsitTime;
			}
		}
		/// <summary>
		/// Timer callback with the BuffData as its parameter. It writes the remaining time into the
		/// tip each second, then decrements it. For example, starting at 3, the tip reads 3, 2, 1
		/// and 0. On the tick that drops it to -1, the buff is handed to ArrangementBuff, the roll
		/// closes, and the tip hides with checkOldBuff set so the loop moves on.
		/// </summary>
		private void RollingBuff(object o = null)
		{
			BuffData buffData = (BuffData)o;
			if (buffData == null)
			{
				return;
			}
			string buffTypeTip = "";
			switch (buffData.Buff.bufftype)
			{
			case TALNEVEX.GuildFishBuffType.GuildBuffMultiple:
				buffTypeTip = XSingleton<XStringTable>.singleton.GetString("GuildFishRandomTips2");
				break;
			case TALNEVEX.GuildFishBuffType.GuildBuffRedpacket:
				buffTypeTip = XSingleton<XStringTable>.singleton.GetString("GuildFishRandomTips3");
				break;
			case TALNEVEX.GuildFishBuffType.GuildBuffReduceCD:
				buffTypeTip = XSingleton<XStringTable>.singleton.GetString("GuildFishRandomTips4");
				break;
			}
			string content = string.Format(XSingleton<XStringTable>.singleton.GetString("GuildFishRandomTips1"), this.buffRollExsitTime, buffTypeTip);
			base.uiBehaviour.m_Tips.SetText(content);
			this.buffRollExsitTime -= 1f;
			if (this.buffRollExsitTime < 0f)
			{
				this._doc.ArrangementBuff();
				this.EndRoll();
				this.ClearRollingTimerAndCdTimer();
				this.ShowTipsAndProcessBuff(false, true);
				return;
			}
			this._rollingBuffTimeToken = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(this.RollingBuff), o);
		}
		/// <summary>
		/// Works only while Rolling. The click freezes the spinner and reads its z angle, which
		/// Unity reports in 0 to 360.
		/// </summary>
		private void OnRollClick(IXUISprite uiSprite)
		{
			if (this._gameRollBuffState == GuildFishingDlg.RollBuffState.Rolling)
			{
				base.uiBehaviour.m_rollFxRoot.gameObject.SetActive(true);
				base.uiBehaviour.m_rollTween.ResetTweenByGroup(true, 10);
				base.uiBehaviour.m_rollTween.StopTweenByGroup(4);
				base.uiBehaviour.m_rollBtn.SetEnabled(false);
				base.uiBehaviour.m_rollBarGo.SetActive(false);
				if (this.m_scrollFx != null)
				{
					this.m_scrollFx.SetActive(false);
					this.m_scrollFx.Stop();
				}
				float rollAngle = base.uiBehaviour.m_rollFx.localRotation.eulerAngles.z;
				this.ClearRollingTimerAndCdTimer();
				// Only angles strictly between 39 and 49 count as a hit. For example, 45 plays the
				// perfect effect and calls GetBuffSuc, while 49 or 50 plays the fail effect and
				// calls ArrangementBuff.
				if (rollAngle > 39f && rollAngle < 49f)
				{
					base.uiBehaviour.m_rollPerfectFxTween.gameObject.SetActive(true);
					base.uiBehaviour.m_rollFailFx.gameObject.SetActive(false);
					base.uiBehaviour.m_rollPerfectFxTween.ResetTween(true);
					base.uiBehaviour.m_rollPerfectFxTween.PlayTween(true, -1f);
					this._doc.GetBuffSuc();
					// After a hit the tip hides with checkOldBuff false, so its finish event does
					// not call ProcessBuff. After a miss it passes true, so the loop continues.
					this.ShowTipsAndProcessBuff(false, false);
					return;
				}
				base.uiBehaviour.m_rollPerfectFxTween.gameObject.SetActive(false);
				base.uiBehaviour.m_rollFailFx.gameObject.SetActive(true);
				base.uiBehaviour.m_rollFailFxTween.ResetTween(true);
				base.uiBehaviour.m_rollFailFxTween.PlayTween(true, -1f);
				this._doc.ArrangementBuff();
				this.ShowTipsAndProcessBuff(false, true);
			}
		}
		protected void OnEndRoll(IXUITweenTool tween)
		{
			this.EndRoll();
		}
		/// <summary>
		/// Hides the roll widget and stops its effect, tweens and all UI sounds. It returns the
		/// state to EndRolling, which lets the next BeginRoll run again.
		/// </summary>
		private void EndRoll()
		{
			base.uiBehaviour.m_roll.SetActive(false);
			base.uiBehaviour.m_rollBarGo.SetActive(false);
			if (this.m_scrollFx != null)
			{
				this.m_scrollFx.SetActive(false);
				this.m_scrollFx.Stop();
			}
			base.uiBehaviour.m_rollTween.ResetTweenByGroup(true, 10);
			base.uiBehaviour.m_rollTween.StopTweenByGroup(4);
			XSingleton<XAudioMgr>.singleton.StopUISound();
			this._gameRollBuffState = GuildFishingDlg.RollBuffState.EndRolling;
		}
		/// <summary>
		/// Kills both tip timers before showing a new tip so they cannot overwrite it. Multiple and
		/// red-packet buffs show their value, start a 3-second timer that hides the tip, and are
		/// removed from the list right away. Reduce-CD buffs stay in the list and start both
		/// one-second countdowns. Any other type is dropped without showing the tip.
		/// </summary>
		public void GuildShowBuffTips(BuffData buffData)
		{
			string content = "";
			XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeTipToken);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.normalBuffTipTimer);
			switch (buffData.Buff.bufftype)
			{
			case TALNEVEX.GuildFishBuffType.GuildBuffMultiple:
			case TALNEVEX.GuildFishBuffType.GuildBuffRedpacket:
				if (TALNEVEX.GuildFishBuffType.GuildBuffRedpacket == buffData.Buff.bufftype)
				{
					content = string.Format(XSingleton<XStringTable>.singleton.GetString("GuildfishTips2"), buffData.Buff.value);
				}
				else
				{
					content = string.Format(XSingleton<XStringTable>.singleton.GetString("GuildfishTips1"), buffData.Buff.value);
				}
				base.uiBehaviour.m_Tips.SetText(content);
				this.normalBuffTipTimer = XSingleton<XTimerMgr>.singleton.SetTimer(3f, new XTimerMgr.ElapsedEventHandler(this.NormalBuffTip), null);
				this._doc.GuildFishBuffDatasList.Remove(buffData);
				break;
			// ReduceCDTime runs first and decrements remaintime at once, so a buff with remaintime
			// 5 first shows 4 in the tip.
			case TALNEVEX.GuildFishBuffType.GuildBuffReduceCD:
				if (buffData.Buff != null)
				{
					XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeToken);
					this.ReduceCDTime(buffData);
					this.ShowCDTimeTip(buffData);
				}
				break;
			default:
				this._doc.GuildFishBuffDatasList.Remove(buffData);
				return;
			}
			this.ShowTipsAndProcessBuff(true, true);
		}
		/// <summary>
		/// Called by the 3-second timer. Hiding with checkOldBuff true makes the tween finish call
		/// ProcessBuff for the next buff.
		/// </summary>
		private void NormalBuffTip(object param)
		{
			this.ShowTipsAndProcessBuff(false, true);
		}
		/// <summary>
		/// Redraws the reduce-CD tip from the buff's current value and remaintime each second. It
		/// reads remaintime as ReduceCDTime lowers it, and hides the tip once that reaches 0 or the
		/// buff is gone.
		/// </summary>
		private void ShowCDTimeTip(object o = null)
		{
			BuffData buffData = (BuffData)o;
			if (buffData == null || buffData.Buff == null)
			{
				this.ShowTipsAndProcessBuff(false, true);
				XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeTipToken);
				return;
			}
			string content = "";
			content = string.Format(XSingleton<XStringTable>.singleton.GetString("GuildfishTips3"), buffData.Buff.value, buffData.Buff.remaintime);
			base.uiBehaviour.m_Tips.SetText(content);
			if (buffData.Buff.remaintime <= 0)
			{
				this.ShowTipsAndProcessBuff(false, true);
				XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeTipToken);
				return;
			}
			this.cdtimeTipToken = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(this.ShowCDTimeTip), buffData);
		}
		/// <summary>
		/// Lowers remaintime by one per second and removes the buff from the document list once it
		/// reaches 0. Because both countdowns stop at remaintime &lt;= 0, the buff is dropped from
		/// the list and the tip is hidden at about the same time.
		/// </summary>
		private void ReduceCDTime(object o = null)
		{
			BuffData buffData = (BuffData)o;
			if (buffData == null || buffData.Buff == null)
			{
				this._doc.GuildFishBuffDatasList.Remove(buffData);
				XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeToken);
				return;
			}
			buffData.Buff.remaintime--;
			if (buffData.Buff.remaintime <= 0)
			{
				this._doc.GuildFishBuffDatasList.Remove(buffData);
				XSingleton<XTimerMgr>.singleton.KillTimer(this.cdtimeToken);
				return;
			}
			this.cdtimeToken = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(this.ReduceCDTime), buffData);
		}
		/// <summary>
		/// Ends each buff-tip cycle. It clears the tip text and processes the next buff only after
		/// a hide, and only when the caller asked for the next buff.
		/// </summary>
		public void OnBuffTipShowFinished(IXUITweenTool tween)
		{
			if (!this.m_IsShowBuff && this.m_checkOldBuff)
			{
				base.uiBehaviour.m_Tips.SetText("");
				this.ProcessBuff();
			}
		}
		/// <summary>
		/// Stores both flags for OnBuffTipShowFinished to read, then plays the tip tween forward to
		/// show it or in reverse to hide it.
		/// </summary>
		public void ShowTipsAndProcessBuff(bool showBuff, bool checkOldBuff = true)
		{
			this.m_IsShowBuff = showBuff;
			this.m_checkOldBuff = checkOldBuff;
			base.uiBehaviour.m_TipTween.PlayTween(showBuff, -1f);
		}
		/// <summary>
		/// Clears the caught-fish list before a session, so the reward popup in LeaveFishing lists
		/// only this session's catches.
		/// </summary>
		public void BeginFishing()
		{
			this._doc.FishList.Clear();
			this.Refresh();
			this._doc.StartFishing();
		}
		/// <summary>
		/// Needs guild membership. With no bait it shows where to get some and stops. If the player
		/// cannot play the needed animation it stops silently. Otherwise it switches to the fishing
		/// frame, hides the main interface, forces the small chat to show, freezes input and sends
		/// the fishing query. The click is always reported as handled.
		/// </summary>
		private bool OnStartFishingBtnClick(IXUIButton btn)
		{
			if (this._guildDoc.CheckInGuild())
			{
				if (XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID) == 0UL)
				{
					XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("GuildFishShopGo"), "fece00");
					XSingleton<UiUtility>.singleton.ShowItemAccess(XGuildFishingDocument.stoshID, null, false);
					return true;
				}
				if (!XOutlookHelper.CanPlaySpecifiedAnimation(XSingleton<XEntityMgr>.singleton.Player))
				{
					return true;
				}
				if (UICommon.DlgBase<ScreenShotShareView, ScreenShotShareBehaviour>.singleton.IsLoaded() && UICommon.DlgBase<ScreenShotShareView, ScreenShotShareBehaviour>.singleton.IsVisible())
				{
					UICommon.DlgBase<ScreenShotShareView, ScreenShotShareBehaviour>.singleton.SetVisible(false, true);
				}
				if (XDocuments.GetSpecificDocument<XWelfareDocument>(XWelfareDocument.uuID).IsOwnMemberPrivilege(MemberPrivilege.KingdomPrivilege_Court))
				{
					XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("FishCourtTips2"), "fece00");
				}
				this.Refresh();
				this._doc.IsFirstCast = true;
				this._doc.IsFishing = true;
				base.uiBehaviour.m_InFishingFrame.SetActive(true);
				this._doc.RefreshRedpackH5ButtonState(XSysDefine.XSys_GuildBoon_RedPacket);
				base.uiBehaviour.m_NotFishingFrame.SetActive(false);
				UICommon.DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.SetVisible(false, true);
				UICommon.DlgBase<XChatSmallView, XChatSmallBehaviour>.singleton.SetForceShow(true);
				XSingleton<XInput>.singleton.Freezed = true;
				this._doc.SendFishingQuery();
			}
			return true;
		}
		public bool OnInviteBtnClick(IXUIButton btn)
		{
			XInvitationDocument.Doc.SendGuildFishInvitation();
			return true;
		}
		public bool OnGuildLevelBtnClick(IXUIButton btn)
		{
			this._GuildFishIntroduceDlg.SetVisible(true);
			return true;
		}
		/// <summary>
		/// Reads the target system from the button ID. It returns false without opening anything
		/// when the player is not in a guild or the guild level is below that system's unlock
		/// level, and the latter case shows a tip with the required level.
		/// </summary>
		private bool OnSysBtnClick(IXUIButton btn)
		{
			XSysDefine xsysDefine = (XSysDefine)btn.ID;
			if (!this._guildDoc.CheckInGuild())
			{
				return false;
			}
			XGuildDocument specificDocument = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);
			uint unlockLevel = XGuildDocument.GuildConfig.GetUnlockLevel(xsysDefine);
			if (specificDocument.Level < unlockLevel)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("GUILD_MAZE_NO_GUILD_LEVEL", new object[]
				{
					unlockLevel
				}), "fece00");
				return false;
			}
			XSingleton<XGameSysMgr>.singleton.OpenGuildSystem(xsysDefine);
			return true;
		}
		public bool OnCloseBtnClick(IXUIButton btn)
		{
			this.LeaveFishing();
			return true;
		}
		/// <summary>
		/// Undoes everything OnStartFishingBtnClick set up: frames, effects, main interface, chat
		/// forcing and input freeze. It also shows any fish caught this session in the reward
		/// dialog and stops the roll, buff countdowns and progress timer.
		/// </summary>
		public void LeaveFishing()
		{
			this._doc.LeaveFishing();
			this.buffRollExsitTime = XGuildFishingDocument.buffBtnExsitTime;
			UICommon.DlgBase<XChatSmallView, XChatSmallBehaviour>.singleton.SetForceShow(false);
			UICommon.DlgBase<XChatSmallView, XChatSmallBehaviour>.singleton.SetFakeHide(false);
			base.uiBehaviour.m_InFishingFrame.SetActive(false);
			base.uiBehaviour.m_HighQualityFx.SetActive(false);
			base.uiBehaviour.m_LowQualityFx.SetActive(false);
			base.uiBehaviour.m_NotFishingFrame.SetActive(true);
			UICommon.DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.SetVisible(true, true);
			this.SetFishingTipsState(false);
			XSingleton<XInput>.singleton.Freezed = false;
			this._itemDoc.ToggleBlock(false);
			if (this._doc.FishList.Count != 0)
			{
				UICommon.DlgBase<RewdAnimDlg, RewdAnimBehaviour>.singleton.ShowByTitle(this._doc.FishList, XStringDefineProxy.GetString("FishRewardTitle"), null);
			}
			this.EndRoll();
			this.ClearRollingTimerAndCdTimer();
			this.ShowTipsAndProcessBuff(false, true);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.normalBuffTipTimer);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.pregressTimerToken);
		}
		public void SetFishingTipsState(bool state)
		{
			base.uiBehaviour.m_AutoFishingTips.SetActive(state);
		}
		/// <summary>
		/// true shows the dialog with its animation in the idle frame. false hides it. The main
		/// interface's promotion button is shown only while this dialog is hidden.
		/// </summary>
		public void SetUIState(bool state)
		{
			if (state)
			{
				base.SetVisibleWithAnimation(true, null);
				base.uiBehaviour.m_InFishingFrame.SetActive(false);
				base.uiBehaviour.m_NotFishingFrame.SetActive(true);
			}
			else
			{
				base.SetVisible(false, true);
			}
			XMainClient.UI.UICommon.DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.SetPromotionButtonVisible(!state);
		}
		/// <summary>
		/// Shortens the total fishing time by 2 before restarting the bar, so the same remaining
		/// time fills a larger share of it.
		/// </summary>
		public void RefreshProgress()
		{
			XSingleton<XTimerMgr>.singleton.KillTimer(this.pregressTimerToken);
			this._doc.FishingNeedTime -= 2f;
			this.RefreshProgressFunc(null);
		}
		/// <summary>
		/// Sets the bar to remaining time over total time, then takes 0.1 off the remaining time
		/// and re-arms every 0.1 seconds while it stays above zero. For example, 10 of 10 shows
		/// 1.0, then 0.99 and so on. A total of zero leaves the bar at 0.
		/// </summary>
		public void RefreshProgressFunc(object o = null)
		{
			float progress = 0f;
			if (this._doc.FishingNeedTime != 0f)
			{
				progress = this._doc.CurrentFishingEndTime / this._doc.FishingNeedTime;
			}
			this._doc.CurrentFishingEndTime -= 0.1f;
			base.uiBehaviour.m_GuildAutoTimeProgress.value = progress;
			if (this._doc.CurrentFishingEndTime > 0f)
			{
				this.pregressTimerToken = XSingleton<XTimerMgr>.singleton.SetTimer(0.1f, new XTimerMgr.ElapsedEventHandler(this.RefreshProgressFunc), null);
			}
		}
		private XGuildFishingDocument _doc;
		private XCharacterItemDocument _itemDoc;
		private XGuildDocument _guildDoc;
		/// <summary>
		/// Token for the roll countdown timer, killed through ClearRollingTimerAndCdTimer.
		/// </summary>
		private uint _rollingBuffTimeToken;
		private string m_scrollEffectPath = string.Empty;
		private XFx m_scrollFx;
		/// <summary>
		/// Starts as EndRolling so that the first BeginRoll can start a roll.
		/// </summary>
		private GuildFishingDlg.RollBuffState _gameRollBuffState = GuildFishingDlg.RollBuffState.EndRolling;
		private GuildFishIntroduceDlg _GuildFishIntroduceDlg;
		/// <summary>
		/// Set by ShowTipsAndProcessBuff and read in OnBuffTipShowFinished to decide whether the
		/// next buff is processed when the tip tween ends.
		/// </summary>
		private bool m_checkOldBuff = false;
		private XFx _xfx = null;
		/// <summary>
		/// Seconds left in the current roll countdown. It is reset to buffBtnExsitTime whenever a
		/// roll starts or fishing ends.
		/// </summary>
		private float buffRollExsitTime;
		/// <summary>
		/// Token for the ReduceCDTime countdown. It is separate from cdtimeTipToken, which drives
		/// the tip text for the same buff.
		/// </summary>
		private uint cdtimeToken = 0U;
		private uint cdtimeTipToken = 0U;
		private uint normalBuffTipTimer = 0U;
		private bool m_IsShowBuff = false;
		private uint pregressTimerToken = 0U;
		private enum RollBuffState
		{
			Rolling,
			EndRolling
		}
	}
}
