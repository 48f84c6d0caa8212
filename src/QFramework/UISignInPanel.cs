using System;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UISignInPanelData : UIPanelData
	{
	}
	/// <summary>
	/// Daily sign-in over a seven-day cycle of DailyTemplate rewards, once per calendar day.
	/// </summary>
	public class UISignInPanel : UIPanel
	{
		public const string NAME = "UISignInPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnSignIn;
		[SerializeField]
		public UnityEngine.UI.Text TextDay;
		[SerializeField]
		public UnityEngine.UI.Text TextReward;
		private UISignInPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISignInPanelData ?? new UISignInPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			FlushSignIn();
		}

		/// <summary>
		/// Before signing, shows the day about to be signed (count % 7 + 1). Once signed today, it
		/// keeps showing the day just signed and hides the button.
		/// </summary>
		void FlushSignIn()
		{
			UserDataManager user = UserDataManager.instance;
			bool isSigned = user.IsToday(user.LastSignInDate);
			int day = isSigned ? (user.Condition_qiandao_num + 6) % 7 + 1 : user.Condition_qiandao_num % 7 + 1;
			TextDay.text = string.Format(Localization.Get("7001"), day);
			TextReward.text = DailyTemplate.Tem(day).ItemNum.ToString();
			BtnSignIn.gameObject.SetActive(!isSigned);
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});
			BtnSignIn.onClick.AddListener(() =>
			{
				UserDataManager user = UserDataManager.instance;
				if (user.IsToday(user.LastSignInDate))
				{
					return;
				}
				DailyTemplate tem = DailyTemplate.Tem(user.Condition_qiandao_num % 7 + 1);
				// Item 3 is gems. Other items are not handled.
				if (tem.ItemId == 3)
				{
					user.Gem += tem.ItemNum;
				}
				user.LastSignInDate = DateTime.Now;
				user.Condition_qiandao_num++;
				EventMgr.Notify((int)GlobalEnum.GameEvent.OnFlushSignInRed);
				user.SaveUserData();
				FlushSignIn();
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
		public UISignInPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISignInPanelData());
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
			BtnSignIn = null;
			TextDay = null;
			TextReward = null;

			mData = null;
		}
	}
}
