using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIEggPanelData : UIPanelData
	{
		public int source;
	}
	public partial class UIEggPanel : UIPanel
	{
		public const string NAME = "UIEggPanel";
		[SerializeField]
		public Button Bg;

		private UIEggPanelData mPrivateData = null;

		override protected void OnOpen(IUIData uiData)
		{
            Common.PlaySoundEffect("Common:sound_eggmachine");
			Timer.AddTimer(2, false, 1, "eggClose", args =>
			{
				CloseSelf();
				string data = CardManager.instance.GetCustomerCardWithLottery();
				string[] values = data.Split('_');
				if (values != null && values.Length == 2)
				{
					int cardKey = int.Parse(values[0]);
					int chip = int.Parse(values[1]);
					var getData = new UIGetGiftPanelData()
					{
						cardKey = cardKey,
						chip = chip,
						source = mData.source,
					};
					UIMgr.OpenPanel<UIGetGiftPanel>(UILevel.Forward, getData);
				}
			});
		}

		public Animator EggAnimator;
		
		public UIEggPanelData mData 
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIEggPanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Bg = null;
			
			mData = null;
		}
	}
}
