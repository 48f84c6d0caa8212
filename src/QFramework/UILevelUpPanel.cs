/*
 * Shows a panel that only closes itself through BtnClose. Any opening data of another type is
 * replaced by an empty UILevelUpPanelData.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UILevelUpPanelData : UIPanelData
	{
	}
	/// <summary>
	/// Level-up panel. While it is open, the main panel holds back guide step 4. BtnClose closes it.
	/// </summary>
	public class UILevelUpPanel : UIPanel
	{
		public const string NAME = "UILevelUpPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		private UILevelUpPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UILevelUpPanelData ?? new UILevelUpPanelData();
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
		/// <summary>
		/// The setter stores the same object in both the base mUIData and the private field. The
		/// getter creates empty data when the field is null, as happens after ClearUIComponents
		/// sets it to null.
		/// </summary>
		public UILevelUpPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UILevelUpPanelData());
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
