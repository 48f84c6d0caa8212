/*
 * Shows one step of the new-player guide. OnInit points the RectGuideCtrl on Mask at the step's
 * target image, tracks the step start and saves user data. OnOpen plays the highlight and bounces
 * an arrow over the target. It also sets the step text, toggles the next button and frame, and
 * closes four other panels so they cannot cover the guide. OnClose stops the arrow animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework
{
	public partial class UIGameGuidePanel : UIPanel
    {
        

	    override protected void ProcessMsg(int eventId, QMsg msg)
        {
        }

        override protected void OnInit(IUIData uiData)
        {
            mData = uiData as UIGameGuidePanelData ?? new UIGameGuidePanelData();
            
            guideCtrl = Mask.GetComponent<RectGuideCtrl>();
            
            curGuideKey = mData.guideKey;
            //打点
            if (!mData.isSubsequentStep)
            {
                // The start is tracked with status 0 only for the first step of a sequence. The
                // next-button handler tracks completion with status 1.
                MagicTavernHelper.Track("newGuide", curGuideKey, 0);
            }
            if (mData.targetBtn != null)
            {
                guideCtrl.Target = mData.targetBtn;
            }
            UserDataManager.instance.SaveUserData();
        }

        override protected void OnOpen(IUIData uiData)
        {
            if (mData.targetBtn != null)
            {
                guideCtrl.Play();
                Arrow.gameObject.SetActive(true);
                // The arrow takes the target's world position. The tween then runs from there to
                // 50 units higher and back, ping-ponging until OnClose stops it.
                Arrow.position = mData.targetBtn.transform.position;
                AnimSystem.UguiMove(Arrow.gameObject, null, Arrow.localPosition + new Vector3(0, 50, 0), 0.5f,loopType:RepeatType.PingPang);
               
            }
            else
            {
                Arrow.gameObject.SetActive(false);
            }
            // The text key is 3000 plus guideKey, so guide key 8 reads key "3008".
            LocalTextInfo.text = Localization.Get((3000 + mData.guideKey).ToString());
            BtnNext.gameObject.SetActiveOptimize(mData.isShowNextBtn);
            Frame.gameObject.SetActiveOptimize(mData.isShowFrame);
            // frameY defaults to -164 in the panel data.
            Frame.transform.localPosition = new Vector3(0, mData.frameY, 0);
            UIMgr.ClosePanel<UIOfflineRewardPanel>();
            UIMgr.ClosePanel<UISignInPanel>();
            UIMgr.ClosePanel<UISettingPanel>();
            UIMgr.ClosePanel<UIGetManager>();
        }
        

        override protected void OnShow()
        {
            
        }

        override protected void OnHide()
        {

        }


        override protected void OnClose()
        {
            AnimSystem.StopAnim(Arrow.gameObject);
        }
    }
}
