/*
 * Runs a panel whose only action is closing itself through BtnClose. Its data follows the same
 * stored-or-lazily-created pattern as the other panels.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	/// <summary>
	/// Shop panel. It opens with UIShopPanelData, and BtnClose closes it.
	/// </summary>
	public class UIShopPanel : UIPanel
	{
		public const string NAME = "UIShopPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		private UIShopPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			// The as cast yields null for missing data or data of another type, and both cases
			// fall back to a new empty UIShopPanelData.
			mData = uiData as UIShopPanelData ?? new UIShopPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
		}
		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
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
		public UIShopPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIShopPanelData());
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

			mData = null;
		}
	}
}
