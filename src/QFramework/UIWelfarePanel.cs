/*
 * Pays welfare coins for rewarded videos while watches remain. The button does nothing when
 * WelfareWatchAdsNum is 0 or less. A successful video adds investor_value coins and lowers the
 * count by one. Reaching 0 sets WelfareCDTime and closes the panel; otherwise the remaining count
 * is redrawn. The FlushWelfare event is sent after every video result.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIWelfarePanelData : UIPanelData
	{
	}
	/// <summary>
	/// Investor welfare: each watched video pays investor_value coins and uses one of the
	/// remaining watches. The last one starts the one-hour countdown.
	/// </summary>
	public class UIWelfarePanel : UIPanel
	{
		/// <summary>
		/// Countdown in seconds started when the last watch is used.
		/// </summary>
		private const float Welfare_CD = 3600;

		public const string NAME = "UIWelfarePanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnWatch;
		[SerializeField]
		public UnityEngine.UI.Text TextNum;
		private UIWelfarePanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIWelfarePanelData ?? new UIWelfarePanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			FlushNum();
		}

		void FlushNum()
		{
			TextNum.text = string.Format(Localization.Get("7003"), UserDataManager.instance.WelfareWatchAdsNum);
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
				if (UserDataManager.instance.WelfareWatchAdsNum <= 0)
				{
					return;
				}
				AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInWelfare, ok =>
				{
					UserDataManager user = UserDataManager.instance;
					if (ok)
					{
						// investor_value is cast to int and turned into a string to build the
						// BigDecimal.
						CoinManager.instance.AddCoin(new BigDecimal(((int)GlobalTemplate.Tem("investor_value").goobal_num).ToString()));
						user.WelfareWatchAdsNum--;
						// The countdown starts only on the step down to exactly 0. With 3 watches
						// left, two videos redraw the count to 2 and then 1, and the third sets
						// 3600 seconds and closes the panel.
						if (user.WelfareWatchAdsNum == 0)
						{
							user.WelfareCDTime = Welfare_CD;
							CloseSelf();
						}
						else
						{
							FlushNum();
						}
					}
					// Sent outside the ok check, so listeners are told even when the video failed.
					EventMgr.Notify((int)GlobalEnum.GameEvent.FlushWelfare);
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
		public UIWelfarePanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIWelfarePanelData());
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
			TextNum = null;

			mData = null;
		}
	}
}
