/*
 * Runs the paper skill. The use button checks IsGetFirstFreeAd: the first press sets and saves it,
 * then runs UseSkill directly. Every later press waits for a rewarded video. UseSkill fires the
 * skill through GameCommon and then closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UISkill2PaperPanelData : UIPanelData
	{
	}
	/// <summary>
	/// Paper skill: the first use is free, later uses need a watched video. GameCommon.UseSkill
	/// runs it.
	/// </summary>
	public class UISkill2PaperPanel : UIPanel
	{
		public const string NAME = "UISkill2PaperPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnUse;
		private UISkill2PaperPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISkill2PaperPanelData ?? new UISkill2PaperPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
		}

		void UseSkill()
		{
			// The skill fires before CloseSelf, so the panel is still open while it runs.
			GameCommon.UseSkill(GlobalEnum.Skill.PaperHand);
			CloseSelf();
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});
			BtnUse.onClick.AddListener(() =>
			{
				if (!UserDataManager.instance.IsGetFirstFreeAd)
				{
					// The flag is saved before the skill runs, so a later press always asks for a
					// video.
					UserDataManager.instance.IsGetFirstFreeAd = true;
					UserDataManager.instance.SaveUserData();
					UseSkill();
					return;
				}
				AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInSkillPaper, ok =>
				{
					// A failed or skipped video does nothing, and the panel stays open.
					if (ok)
					{
						UseSkill();
					}
				});
			});
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		public UISkill2PaperPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISkill2PaperPanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnUse = null;

			mData = null;
		}
	}
}
