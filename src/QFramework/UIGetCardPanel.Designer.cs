using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIGetCardPanelData : UIPanelData
	{

	}
	public partial class UIGetCardPanel : UIPanel
	{
		private float useMoneyOne;
		private float useMoneyTen;
		private bool isGuide;
		public const string NAME = "UIGetCardPanel";
		[SerializeField]
		public Button Bg;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnGetOne;
		[SerializeField]
		public Button BtnCard;
		[SerializeField]
		public Button BtnGetTen;
		[SerializeField]
		public Button BtnGetOneFree;

		private UIGetCardPanelData mPrivateData = null;
		
		public UIGetCardPanelData mData 
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGetCardPanelData());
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
			BtnClose = null;
			BtnGetOne = null;
			BtnCard = null;
			BtnGetTen = null;
			BtnGetOneFree = null;
			
			mData = null;
		}
	}
}
