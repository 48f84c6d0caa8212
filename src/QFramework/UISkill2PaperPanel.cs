using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UISkill2PaperPanelData : UIPanelData
	{
	}
	/// <summary>
	/// Paper skill: the first use is free, later uses need a watched video. The skill runs for
	/// Skill_Time seconds.
	/// </summary>
	public class UISkill2PaperPanel : UIPanel
	{
		/// <summary>
		/// Seconds the skill runs.
		/// </summary>
		private const float Skill_Time = 30f;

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
			int skill = (int)GlobalEnum.Skill.PaperHand;
			EventMgr.Notify<int, float>((int)GlobalEnum.GameEvent.OnUseSkill, skill, Skill_Time);
			Timer.DelayCallBack(Skill_Time, args =>
			{
				EventMgr.Notify<int>((int)GlobalEnum.GameEvent.OnUseSkillEnd, skill);
			});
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
					UserDataManager.instance.IsGetFirstFreeAd = true;
					UserDataManager.instance.SaveUserData();
					UseSkill();
					return;
				}
				AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInSkillPaper, ok =>
				{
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
