/*
 * Runs the cola skill. Each press of the use button shows a rewarded video, and only a successful
 * result calls UseSkill, which fires the skill through GameCommon and closes the panel. Closing
 * the panel by BtnClose fires nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UISkill3colaPanelData : UIPanelData
	{
	}
	/// <summary>
	/// Cola skill: each use needs a watched video. GameCommon.UseSkill runs it.
	/// </summary>
	public class UISkill3colaPanel : UIPanel
	{
		public const string NAME = "UISkill3colaPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnUse;
		private UISkill3colaPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISkill3colaPanelData ?? new UISkill3colaPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
		}

		void UseSkill()
		{
			GameCommon.UseSkill(GlobalEnum.Skill.ColaHand);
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
				AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInSkillCola, ok =>
				{
					// When the result is false nothing happens, and the panel stays open for
					// another try.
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
		public UISkill3colaPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISkill3colaPanelData());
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
