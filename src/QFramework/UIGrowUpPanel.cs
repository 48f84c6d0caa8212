/*
 * Runs five upgrade buttons that share one refresh path. Three parallel arrays are matched by
 * index: UpgradeButtons, Upgrade_Types and Lock_Keys. Each button's Lock, Level and NeedCoin
 * children are filled from CoinManager and the player level. A click checks the unlock level and
 * affordability, upgrades through CoinManager, and then redraws all five buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIGrowUpPanelData : UIPanelData
	{
	}
	/// <summary>
	/// The five minor upgrades. Each unlocks at a player level from GlobalTemplate, and a cost of
	/// 0 marks its top level.
	/// </summary>
	public class UIGrowUpPanel : UIPanel
	{
		/// <summary>
		/// Upgrade types in button order: line count, line-up rate, beverage, speed, income.
		/// </summary>
		private static readonly UseCoinType[] Upgrade_Types =
		{
			UseCoinType.minor_lineCount,
			UseCoinType.minor_lineupRate,
			UseCoinType.minor_beverage,
			UseCoinType.minor_speed,
			UseCoinType.minor_income,
		};
		/// <summary>
		/// GlobalTemplate key of each upgrade's unlock level, in the same order.
		/// </summary>
		private static readonly string[] Lock_Keys =
		{
			"lannes_lock_level",
			"lannes_lock_level",
			"extra_price_lock_level",
			"extra_speed_lock_level",
			"extra_price_lock_level",
		};

		public const string NAME = "UIGrowUpPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnLineCount;
		[SerializeField]
		public UnityEngine.UI.Button BtnLineupRate;
		[SerializeField]
		public UnityEngine.UI.Button BtnBeverage;
		[SerializeField]
		public UnityEngine.UI.Button BtnSpeed;
		[SerializeField]
		public UnityEngine.UI.Button BtnIncome;
		private UIGrowUpPanelData mPrivateData = null;

		private Button[] UpgradeButtons
		{
			// Builds a new array on each read. Its order must match Upgrade_Types and Lock_Keys,
			// or a button would show and buy another upgrade.
			get { return new[] { BtnLineCount, BtnLineupRate, BtnBeverage, BtnSpeed, BtnIncome }; }
		}

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIGrowUpPanelData ?? new UIGrowUpPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			FlushUpgrades();
		}

		void FlushUpgrades()
		{
			Button[] buttons = UpgradeButtons;
			for (int i = 0; i < buttons.Length; i++)
			{
				FlushUpgrade(buttons[i], Upgrade_Types[i], Lock_Keys[i]);
			}
		}

		void FlushUpgrade(Button btn, UseCoinType type, string lockKey)
		{
			// Transform.Find returns null for a missing child, so each button needs children named
			// Lock, Level and NeedCoin, or these lines throw.
			btn.transform.Find("Lock").gameObject.SetActive(IsLock(lockKey));
			btn.transform.Find("Level").GetComponent<Text>().text = CoinManager.instance.GetLevel(type).ToString();
			BigDecimal cost = CoinManager.instance.GetNeedCoin(type);
			// A cost of 0 or less shows "MAX" in place of a price.
			btn.transform.Find("NeedCoin").GetComponent<Text>().text = cost <= new BigDecimal("0")
				? "MAX"
				: UnitConversion.StringDisplay(cost.GetValue());
		}

		bool IsLock(string lockKey)
		{
			// Strict comparison: with an unlock level of 5, level 4 is locked and level 5 is open.
			return UserDataManager.instance.Level < GlobalTemplate.Tem(lockKey).goobal_num;
		}

		void OnClickUpgrade(int index)
		{
			UseCoinType type = Upgrade_Types[index];
			// A locked upgrade ignores clicks even when the coins would cover it, and an
			// unaffordable one also returns without any feedback.
			if (IsLock(Lock_Keys[index]) || !CoinManager.instance.IsEnoughToBuy(type))
			{
				return;
			}
			CoinManager.instance.Upgrade(type);
			Common.PlaySoundEffect("Common:sound_cultivate");
			FlushUpgrades();
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});
			Button[] buttons = UpgradeButtons;
			for (int i = 0; i < buttons.Length; i++)
			{
				// Copies the loop variable because the lambda captures it. Without the copy, every
				// button would read i after the loop ends, which is 5, and index past the arrays.
				int index = i;
				buttons[i].onClick.AddListener(() =>
				{
					OnClickUpgrade(index);
				});
			}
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
		public UIGrowUpPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGrowUpPanelData());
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
			BtnLineCount = null;
			BtnLineupRate = null;
			BtnBeverage = null;
			BtnSpeed = null;
			BtnIncome = null;

			mData = null;
		}
	}
}
