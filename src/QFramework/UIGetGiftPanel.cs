using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	/// <summary>
	/// Shows the card chip drawn by the egg machine. Closing it starts the next draw while a
	/// ten-draw still has draws left (lottery10).
	/// </summary>
	public class UIGetGiftPanel : UIPanel
	{
		public const string NAME = "UIGetGiftPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public LocalizationText TextName;
		[SerializeField]
		public UnityEngine.UI.Image Icon;
		[SerializeField]
		public UnityEngine.UI.Image Chip;
		[SerializeField]
		public UnityEngine.UI.Text TextChip;
		private UIGetGiftPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIGetGiftPanelData ?? new UIGetGiftPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			// Reopening while open passes a new draw without a new OnInit, so the data is taken
			// again here.
			mData = uiData as UIGetGiftPanelData ?? mData;
			FluidTemplate tem = FluidTemplate.Tem(mData.cardKey);
			TextName.KeyString = tem.name.ToString();
			Icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, tem.img_name);
			Chip.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, tem.img_name + "_" + mData.chip);
			TextChip.text = mData.chip.ToString();
			Common.PlaySoundEffect("Common:sound_eggmachine_get");
			EventMgr.Notify<bool>(EventTypes.FlushCardRed, true);
		}
		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				int source = mData.source;
				CloseSelf();
				// A ten-draw sets lottery10 to 9 for the draws after the first one.
				if (UserDataManager.instance.lottery10 > 0)
				{
					UserDataManager.instance.lottery10--;
					UIMgr.OpenPanel<UIEggPanel>(UILevel.Forward, new UIEggPanelData { source = source });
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
		public UIGetGiftPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGetGiftPanelData());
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
			TextName = null;
			Icon = null;
			Chip = null;
			TextChip = null;

			mData = null;
		}
	}
}
