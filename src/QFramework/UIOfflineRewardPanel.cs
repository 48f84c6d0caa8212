/*
 * Shows the coins and experience earned while the player was away and pays them out at a
 * multiplier chosen by the button pressed. OnOpen measures the time since LastLeaveDate and caps
 * it at the allowed offline minutes. It stores the seconds and the coin and experience rewards in
 * fields that the click handlers share. Each payout path ends in CloseAndGetCoin, which grants
 * experience once and coins times the multiplier, then closes. The close and manager buttons pay
 * one times, the gem button three times, and a watched reward ad two times.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
    public class UIOfflineRewardPanelData : UIPanelData
    {
    }
    public class UIOfflineRewardPanel : UIPanel
    {
        public const string NAME = "UIOfflineRewardPanel";
        [SerializeField]
        public UnityEngine.UI.RawImage Mask;
        [SerializeField]
        public UnityEngine.UI.Button BtnClose;
        [SerializeField]
        public UnityEngine.UI.Text TextMyCoin;
        [SerializeField]
        public UnityEngine.UI.Button BtnGet;
        [SerializeField]
        public UnityEngine.UI.Text TextGetCoin;

        [SerializeField]
        public UnityEngine.UI.Button BtnGetAD;
        [SerializeField]
        public UnityEngine.UI.Text TextOffLineTime;
        [SerializeField]
        public UnityEngine.UI.Text TextMaxTime;
        [SerializeField]
        public UnityEngine.UI.Button BtnGetManager;
        private UIOfflineRewardPanelData mPrivateData = null;


        /// <summary>
        /// These are the coin and experience rewards for the capped offline time; they are computed
        /// once per open and read by CloseAndGetCoin.
        /// </summary>
        BigDecimal m_gotCoin;
        float m_gotExp;
        /// <summary>
        /// These are the capped offline seconds, also sent with each offlineRevenue tracking call.
        /// </summary>
        int seconds = 0;

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UIOfflineRewardPanelData ?? new UIOfflineRewardPanelData();
        }
        protected override void OnOpen(IUIData uiData)
        {
            TextMyCoin.text = UnitConversion.StringDisplay(BaseSingleton<UserDataManager>.instance.TotalCoin.GetValue());
            // The hire-manager offer only appears when no manager has been hired.
            BtnGetManager.gameObject.SetActive(!BaseSingleton<UserDataManager>.instance.IsHireManager);
            // Splits the cap into hours and minutes; for example, OffLineTimeMins 125 gives 2 and
            // 5.
            TextMaxTime.text = string.Format(Localization.Get("1129"), BaseSingleton<UserDataManager>.instance.OffLineTimeMins / 60, BaseSingleton<UserDataManager>.instance.OffLineTimeMins % 60);

            // MinValue means no leave time was recorded, so there is nothing to reward and the
            // panel closes at once.
            if (BaseSingleton<UserDataManager>.instance.LastLeaveDate != DateTime.MinValue)
            {
                seconds = (int)(System.DateTime.Now - BaseSingleton<UserDataManager>.instance.LastLeaveDate).TotalSeconds;
                float maxTime = 60 * BaseSingleton<UserDataManager>.instance.OffLineTimeMins;
                // Caps the elapsed time at the offline limit. A ten-hour absence with
                // OffLineTimeMins 120 gives 7200 seconds, shown as 2, 0 and 0.
                if (seconds > maxTime)
                {
                    seconds = (int)maxTime;
                }

                TimeSpan ts = new TimeSpan(0, 0, seconds);
                TextOffLineTime.text = string.Format(Localization.Get("1128"), ts.Hours, ts.Minutes, ts.Seconds);
                m_gotCoin = BaseSingleton<CardManager>.instance.GetOfflineRewardByTime(seconds);
                m_gotExp = BaseSingleton<CardManager>.instance.GetOfflineExpByTime(seconds);
                TextGetCoin.text = UnitConversion.StringDisplay(m_gotCoin.GetValue());
                // Code 0 marks the panel being shown; the payout paths send codes 1 to 4.
                MagicTavernHelper.Track("offlineRevenue", 0, seconds);

                FlushBtn();
            }
            else
            {
                CloseSelf();
            }
        }
        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();

            BtnClose.onClick.AddListener(() =>
            {
                CloseAndGetCoin(1);
                OpenSignInPanel();
            });
            BtnGet.onClick.AddListener(() =>
            {
                // The triple payout costs 20 gems; with fewer gems the click does nothing.
                if (BaseSingleton<UserDataManager>.instance.Gem >= 20)
                {
                    CloseAndGetCoin(3);
                    OpenSignInPanel();
                    // Gems are taken after the payout, and FlushBtn then updates the button sprite
                    // for the new balance.
                    BaseSingleton<UserDataManager>.instance.Gem -= 20;
                    FlushBtn();
                    MagicTavernHelper.Track("useDiamond", 20, 3, BaseSingleton<UserDataManager>.instance.CumulativeTime);
                }
            });
            BtnGetAD.onClick.AddListener(() =>
            {
                MagicTavernHelper.Track("offlineRevenue", 2, seconds);
                // The payout only happens when the ad reports success; otherwise the panel stays
                // open and nothing is granted.
                AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInOffline, (success) =>
                {
                    if (success)
                    {
                        CloseAndGetCoin(2);
                        MagicTavernHelper.Track("offlineRevenue", 3, seconds);
                        OpenSignInPanel();
                    }
                });
            });

            BtnGetManager.onClick.AddListener(() =>
            {
                // Pays the base amount, then opens the manager panel instead of the sign-in panel.
                CloseAndGetCoin(1);
                UIMgr.OpenPanel<UIGetManager>();
            });
        }
        void OpenSignInPanel()
        {
            // Sign-in opens only outside the AbTest differentiation group and only when the last
            // sign-in was not today.
            if (!AbTest.IsDifferentiation() && !BaseSingleton<UserDataManager>.instance.IsToday(BaseSingleton<UserDataManager>.instance.LastSignInDate))
            {
                UIMgr.OpenPanel<UISignInPanel>();
            }
        }

        void FlushBtn()
        {
            // Uses button1 when the player can afford the 20-gem triple payout and button3
            // otherwise.
            BtnGet.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, BaseSingleton<UserDataManager>.instance.Gem >= 20 ? "button1" : "button3");
        }
        void CloseAndGetCoin(int mul = 1)
        {
            // Experience is granted unmultiplied; only coins scale with mul.
            BaseSingleton<UserDataManager>.instance.AddExp(m_gotExp);
            // The multiplier becomes a BigDecimal through its string form, so mul 3 on 500 coins
            // adds 1500.
            BaseSingleton<CoinManager>.instance.AddCoin(m_gotCoin * new BigDecimal(mul.ToString()));
            // This method tracks only the single and triple payouts; the ad handler tracks its own
            // payout with code 3.
            if (mul == 1)
            {
                MagicTavernHelper.Track("offlineRevenue", 1, seconds);
            }
            else if (mul == 3)
            {
                MagicTavernHelper.Track("offlineRevenue", 4, seconds);
            }
            CloseSelf();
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
        public UIOfflineRewardPanelData mData
        {
            get
            {
                // The getter creates empty data on first read, and the setter keeps the base
                // mUIData in step.
                return mPrivateData ?? (mPrivateData = new UIOfflineRewardPanelData());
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
            TextMyCoin = null;
            BtnGet = null;
            TextGetCoin = null;

            BtnGetAD = null;
            TextOffLineTime = null;
            TextMaxTime = null;
            BtnGetManager = null;


            mData = null;
        }
    }
}
