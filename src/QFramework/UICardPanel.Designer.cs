using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UICardPanelData : UIPanelData
	{

	}
	public partial class UICardPanel : UIPanel
	{
		public const string NAME = "UICardPanel";
		[SerializeField]
		public RawImage Mask;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public RectTransform Content;

		private UICardPanelData mPrivateData = null;
		
		public UICardPanelData mData 
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UICardPanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Mask = null;
			BtnClose = null;
			Content = null;
			
			mData = null;
		}
	}
}
