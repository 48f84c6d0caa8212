/*
 * Card draw panel. Single and ten-draw prices are read from global templates. The first single
 * draw is free through a separate button, and every draw opens the egg panel with source Card1.
 * FlushBtn swaps button sprites by whether the gem balance covers each price. A FlushCardRed event
 * drives the red marker on the card button. Guide step "8.1" opens a guide panel targeting the
 * free button; clicking it advances the guide to "9", and closing this panel then advances it to
 * "11". Event registrations made in RegisterUIEvent are removed in OnClose.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public partial class UIGetCardPanel : UIPanel
    {
        override protected void ProcessMsg(int eventId, QMsg msg)
        {
        }

        override protected void OnInit(IUIData uiData)
        {
            mData = uiData as UIGetCardPanelData ?? new UIGetCardPanelData();
            // Prices are floats. They are compared to Gem as floats and deducted after a cast to
            // int, so 100.0 deducts 100.
            useMoneyOne = GlobalTemplate.Tem("Draw_once").goobal_num;
	        useMoneyTen = GlobalTemplate.Tem("Draw_ten_times").goobal_num;
            // Runs after both prices are read, because FlushBtn compares against them.
            FlushBtn();
            OnFlushCardRed(UserDataManager.instance.IsNewCardForRed);
        }

        override protected void OnOpen(IUIData uiData)
        {
	        BtnGetOne.transform.Find("Money").GetComponent<Text>().text = useMoneyOne.ToString();
	        BtnGetTen.transform.Find("Money").GetComponent<Text>().text = useMoneyTen.ToString();
	        // Until the free draw is used, the free button takes the place of the paid single-draw
	        // button.
	        if (!UserDataManager.instance.IsGetFirstFreeCard)//未领取
	        {
		        BtnGetOneFree.gameObject.SetActiveOptimize(true);
		        BtnGetOne.gameObject.SetActiveOptimize(false);
	        }
	        else
	        {
		        BtnGetOneFree.gameObject.SetActiveOptimize(false);
		        BtnGetOne.gameObject.SetActiveOptimize(true);
	        }
        }

        override protected void OnShow()
        {
            
        }

        override protected void OnHide()
        {

        }

        protected override void RegisterUIEvent()
        {
	        base.RegisterUIEvent();
			
	        BtnClose.onClick.AddListener(() =>
	        {
		        this.CloseSelf();
	        });
	        BtnGetOneFree.onClick.AddListener(() =>
	        {
		        var data = new UIEggPanelData() { source = (int)ItemSource.Card1};
		        UIMgr.OpenPanel<UIEggPanel>(UILevel.Forward, data);
		        // The flag is set and the buttons are swapped at once, so the free draw can be
		        // used only once. No gems are checked or spent.
		        UserDataManager.instance.IsGetFirstFreeCard = true;
		        BtnGetOneFree.gameObject.SetActiveOptimize(false);
		        BtnGetOne.gameObject.SetActiveOptimize(true);
	        });
	        BtnGetOne.onClick.AddListener(() =>
	        {
		        // With too few gems the click does nothing. The gray sprite set by FlushBtn is the
		        // only cue.
		        if (UserDataManager.instance.Gem >= useMoneyOne)
		        {
			        UserDataManager.instance.Gem -= (int)useMoneyOne;
			        MagicTavernHelper.Track("useDiamond", useMoneyOne, 2, UserDataManager.instance.CumulativeTime);
			        var data = new UIEggPanelData() { source = (int)ItemSource.Card1 };
			        UIMgr.OpenPanel<UIEggPanel>(UILevel.Forward, data);
			        // Refreshes the sprites against the reduced balance.
			        FlushBtn();
		        }
	        });
	        BtnGetTen.onClick.AddListener(() =>
	        {
		        if (UserDataManager.instance.Gem >= useMoneyTen)
		        {
			        UserDataManager.instance.Gem -= (int)useMoneyTen;
			        MagicTavernHelper.Track("useDiamond", useMoneyTen, 2, UserDataManager.instance.CumulativeTime);
			        var data = new UIEggPanelData() { source = (int)ItemSource.Card1 };
			        UIMgr.OpenPanel<UIEggPanel>(UILevel.Forward, data);
			        // Set only by the ten-draw. The ten-draw still opens a single egg panel.
			        UserDataManager.instance.lottery10 = 9;
			        FlushBtn();
		        }
	        });
	        BtnCard.onClick.AddListener(() =>
	        {
		        UIMgr.OpenPanel<UICardPanel>();
	        });
	        // Both registrations are paired with Unregister calls in OnClose, which keeps events
	        // from reaching a closed panel.
	        EventMgr.Register<bool>(EventTypes.FlushCardRed, OnFlushCardRed);
	        EventMgr.Register<string>(EventTypes.Guide,OnGuideNext);
        }

        private void OnGuideNext(string guideKey)
        {
	        // Guide events are ignored while the guide is off.
	        if (!UserDataManager.instance.IsOpenGuide)
	        {
		        return;
	        }
	        switch (guideKey)
	        {
		        case "8.1":
			        //新手引导
			        var data = new UIGameGuidePanelData();
			        data.guideKey = 8;
			        data.isShowNextBtn = false;
			        data.targetBtn = BtnGetOneFree.GetComponent<Image>();
			        data.isShowFrame = false;
			        data.isSubsequentStep = true;
			        // Added alongside the normal free-click listener, so the same click both draws
			        // and advances the guide.
			        BtnGetOneFree.onClick.AddListener(Guide8OnClick);
			        UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, data);
			        // Makes OnClose continue the guide to step "11" and track step 9 as done.
			        isGuide = true;
			        break;
	        }
        }

        private void Guide8OnClick()
        {
	        UIMgr.ClosePanel<UIGameGuidePanel>();
	        // Removed after its first run so later clicks do not re-notify the guide.
	        BtnGetOneFree.onClick.RemoveListener(Guide8OnClick);
	        EventMgr.Notify<string>(EventTypes.Guide, "9");
            
        }

        private void OnFlushCardRed(bool isRed)
        {
            // Shows or hides the Red child of the card button.
            BtnCard.transform.Find("Red").gameObject.SetActive(isRed);
        }

        private void FlushBtn()
        {
            //是否足够钱
            BtnGetOne.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, UserDataManager.instance.Gem >= useMoneyOne ? "niudan_button1" : "button_yellowhui");
            BtnGetTen.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, UserDataManager.instance.Gem >= useMoneyTen ? "niudan_button2" : "button_yellowhui");
        }

        override protected void OnClose()
        {
            EventMgr.Unregister<bool>(EventTypes.FlushCardRed, OnFlushCardRed);
            EventMgr.Unregister<string>(EventTypes.Guide, OnGuideNext);
            // Only when this panel opened guide step 8 does closing it move the guide on, after a
            // 0.2 second delay.
            if (isGuide)
            {
                Timer.DelayCallBack(0.2f, args =>
                {
                    EventMgr.Notify<string>(EventTypes.Guide, "11");
                });
                MagicTavernHelper.Track("newGuide", 9, 1);
            }
        }
    }
}
