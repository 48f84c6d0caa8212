using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIGameGuidePanelData : UIPanelData
	{
		public Image targetBtn;
		public int guideKey;
		public bool isShowNextBtn;
		public bool isSubsequentStep;
		public float frameY=-164f;
		public bool isShowFrame=true;
	}
	public partial class UIGameGuidePanel : UIPanel
	{
		private RectGuideCtrl guideCtrl;
		private int curGuideKey;
		public const string NAME = "UIGameGuidePanel";
		[SerializeField]
		public Button BtnTarget;
		[SerializeField]
		public Image Mask;
		[SerializeField]
		public RectTransform Frame;
		[SerializeField]
		public Text LocalTextInfo;
		[SerializeField]
		public Button BtnNext;
		[SerializeField]
		public RectTransform Arrow;

		private UIGameGuidePanelData mPrivateData = null;

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnNext.onClick.AddListener(() =>
			{
				this.CloseSelf();
				switch (curGuideKey)
				{
					case 1:
						CoinManager.instance.AddCoin(MissionTemplate.Tem(UserDataManager.instance.CurMissionId).start_up_golden);
						MagicTavernHelper.Track("newGuide", curGuideKey, 1);
						break;
					case 9:
						if (AbTest.IsDifferentiation())
						{
							return;
						}
						Timer.DelayCallBack(0.2f, args =>
                        {
                           EventMgr.Notify<string>(EventTypes.Guide, "11");
					    });
						MagicTavernHelper.Track("newGuide", curGuideKey, 1);
						break;
				}
			});
		}
		
		public UIGameGuidePanelData mData 
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGameGuidePanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			BtnTarget = null;
			Mask = null;
			Frame = null;
			LocalTextInfo = null;
			BtnNext = null;
			Arrow = null;
			
			mData = null;
		}
	}
}
