using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIGetManagerData : UIPanelData
	{
	}
	/// <summary>
	/// Hires the manager for gems, then upgrades it for gems. Both raise the offline time cap
	/// (OffLineTimeMins).
	/// </summary>
	public class UIGetManager : UIPanel
	{
		public const string NAME = "UIGetManager";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnHire;
		[SerializeField]
		public UnityEngine.UI.Button BtnUpgrade;
		[SerializeField]
		public UnityEngine.UI.Text TextInfo;
		private UIGetManagerData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIGetManagerData ?? new UIGetManagerData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			FlushManager();
		}

		bool IsLvMax()
		{
			return UserDataManager.instance.HireManagerLv >= GlobalTemplate.Tem("upgrade_max_level").goobal_num;
		}

		void FlushManager()
		{
			UserDataManager user = UserDataManager.instance;
			BtnHire.gameObject.SetActive(!user.IsHireManager);
			BtnUpgrade.gameObject.SetActive(user.IsHireManager && !IsLvMax());
			TextInfo.text = string.Format(Localization.Get("7002"), (int)user.HireManagerLv, user.OffLineTimeMins);
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});
			BtnHire.onClick.AddListener(() =>
			{
				UserDataManager user = UserDataManager.instance;
				int cost = (int)GlobalTemplate.Tem("employ_consume").goobal_num;
				if (user.Gem < cost)
				{
					return;
				}
				user.Gem -= cost;
				user.IsHireManager = true;
				user.OffLineTimeMins += (int)GlobalTemplate.Tem("employ_add_time").goobal_num;
				user.SaveUserData();
				FlushManager();
			});
			BtnUpgrade.onClick.AddListener(() =>
			{
				UserDataManager user = UserDataManager.instance;
				int cost = (int)GlobalTemplate.Tem("upgrade_consume").goobal_num;
				if (user.Gem < cost)
				{
					return;
				}
				user.Gem -= cost;
				user.HireManagerLv += 1;
				user.OffLineTimeMins += (int)GlobalTemplate.Tem("upgrade_add_time").goobal_num;
				user.SaveUserData();
				FlushManager();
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
		public UIGetManagerData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGetManagerData());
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
			BtnHire = null;
			BtnUpgrade = null;
			TextInfo = null;

			mData = null;
		}
	}
}
