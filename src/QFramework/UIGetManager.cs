/*
 * Runs the manager panel. FlushManager shows the hire button until the manager is hired, then the
 * upgrade button until the level reaches upgrade_max_level. Both buttons go through Buy first,
 * which takes gems and raises OffLineTimeMins. Only when Buy succeeds does the handler set the
 * hire flag or raise the level, save, and redraw.
 */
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
			// Uses >=, so with upgrade_max_level 5 the upgrade button hides once HireManagerLv
			// reaches 5.
			return UserDataManager.instance.HireManagerLv >= GlobalTemplate.Tem("upgrade_max_level").goobal_num;
		}

		void FlushManager()
		{
			UserDataManager user = UserDataManager.instance;
			BtnHire.gameObject.SetActive(!user.IsHireManager);
			BtnUpgrade.gameObject.SetActive(user.IsHireManager && !IsLvMax());
			// HireManagerLv is cast to int for the first placeholder of key 7002, and the second
			// placeholder takes the offline minutes.
			TextInfo.text = string.Format(Localization.Get("7002"), (int)user.HireManagerLv, user.OffLineTimeMins);
		}

		/// <summary>
		/// Spends the GlobalTemplate gem cost at costKey and adds the offline minutes at timeKey.
		/// False, spending nothing, when the gems are short.
		/// </summary>
		bool Buy(string costKey, string timeKey)
		{
			UserDataManager user = UserDataManager.instance;
			int cost = (int)GlobalTemplate.Tem(costKey).goobal_num;
			// The check is strict, so holding exactly the cost is enough: 50 gems against a cost
			// of 50 leaves 0.
			if (user.Gem < cost)
			{
				return false;
			}
			user.Gem -= cost;
			// The time bonus is cast to int before it is added, just like the cost above.
			user.OffLineTimeMins += (int)GlobalTemplate.Tem(timeKey).goobal_num;
			return true;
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
				if (Buy("employ_consume", "employ_add_time"))
				{
					// The flag is set only after Buy has already taken the gems, so when gems are
					// short the panel stays as it was.
					UserDataManager.instance.IsHireManager = true;
					UserDataManager.instance.SaveUserData();
					FlushManager();
				}
			});
			BtnUpgrade.onClick.AddListener(() =>
			{
				if (Buy("upgrade_consume", "upgrade_add_time"))
				{
					// The level rises by one per purchase, and the FlushManager call below hides
					// the upgrade button once IsLvMax becomes true.
					UserDataManager.instance.HireManagerLv += 1;
					UserDataManager.instance.SaveUserData();
					FlushManager();
				}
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
