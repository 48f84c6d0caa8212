/*
 * Shows the money skill's reward and pays it after a rewarded video. GetRewardCoin multiplies
 * CardManager's per-second income by Income_Seconds. It is called once to fill TextCoin when the
 * panel opens, and again inside the ad callback to build the BigDecimal that is added to the
 * coins.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UISkill1PanelData : UIPanelData
	{
	}
	/// <summary>
	/// Money skill: a watched video pays Income_Seconds seconds of the current income.
	/// </summary>
	public class UISkill1Panel : UIPanel
	{
		/// <summary>
		/// Seconds of income paid by the skill.
		/// </summary>
		private const int Income_Seconds = 60;

		public const string NAME = "UISkill1Panel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnWatch;
		[SerializeField]
		public UnityEngine.UI.Text TextCoin;
		private UISkill1PanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISkill1PanelData ?? new UISkill1PanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			TextCoin.text = UnitConversion.StringDisplay(GetRewardCoin());
		}

		/// <summary>
		/// Whole coins for Income_Seconds of income, as a digit string.
		/// </summary>
		string GetRewardCoin()
		{
			// Format "0" rounds to a whole number with no separators, so an income of 12.5 per
			// second gives "750".
			return (CardManager.instance.GetIncomeSec() * Income_Seconds).ToString("0");
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});
			BtnWatch.onClick.AddListener(() =>
			{
				// Only a successful video pays and closes the panel; on a failure the panel stays
				// open.
				AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInSkillMoney, ok =>
				{
					if (ok)
					{
						// The reward is computed again here, so a change in income while the video
						// plays changes the amount paid compared with the amount shown.
						CoinManager.instance.AddCoin(new BigDecimal(GetRewardCoin()));
						CloseSelf();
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
		public UISkill1PanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISkill1PanelData());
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
			BtnWatch = null;
			TextCoin = null;

			mData = null;
		}
	}
}
