using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIBabyGamePanelData : UIPanelData
	{

	}
	public partial class UIBabyGamePanel : UIPanel
	{
		public const string NAME = "UIBabyGamePanel";
		[SerializeField]
		public Text Text;
		[SerializeField]
		public Image Time_1;
		[SerializeField]
		public Image Time_2;
		[SerializeField]
		public Image Time_3;
		[SerializeField]
		public Image Time_4;
		[SerializeField]
		public RectTransform Hoop;
		[SerializeField]
		public Button BtnLeft;
		[SerializeField]
		public Button BtnMid;
		[SerializeField]
		public Button BtnRight;
		[SerializeField]
		public Button BtnQuit;

		private UIBabyGamePanelData mPrivateData = null;
		
		public UIBabyGamePanelData mData 
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIBabyGamePanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Text = null;
			Time_1 = null;
			Time_2 = null;
			Time_3 = null;
			Time_4 = null;
			Hoop = null;
			BtnLeft = null;
			BtnMid = null;
			BtnRight = null;
			BtnQuit = null;
			
			mData = null;
		}
	}
}
