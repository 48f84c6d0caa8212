/*
 * Runs the main game screen. Three upgrade buttons (carrier count, income, speed) check the max
 * level and the coin balance, then raise a game event and refresh their labels. Up to three skill
 * buttons are spawned on a restartable "SkillCD" timer and recycled when clicked, and the paper
 * and cola skills show a cooldown fill between the OnUseSkill and OnUseSkillEnd events. Each
 * frame, Update counts down the welfare cooldown and the play time stored on UserDataManager.
 * Guide steps attach one-shot click listeners to buttons. Every event handler registered in
 * RegisterUIEvent is unregistered in OnClose, which also destroys the skill timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RenveVanDataAnalysis;

namespace QFramework
{
    public class UIMainPanel : UIPanel
    {
        /// <summary>
        /// Delay passed to every "SkillCD" timer this panel creates, in InitSkill, CreateNewSkill
        /// and RecycleSkill.
        /// </summary>
        private const int Skill_CD = 60;
        /// <summary>
        /// Cap on skill buttons shown at once. It matches the three children of Skill that
        /// InitSkill hides and CreateNewSkill picks from.
        /// </summary>
        private const int Skill_TotalNum = 3;

        public const string NAME = "UIMainPanel";

        [SerializeField]
        public Button BtnIncreaseIncome;
        [SerializeField]
        public Text TextIncreaseIncome;
        [SerializeField]
        public Text TextIncreaseIncomeNeedCoin;
        [SerializeField]
        public Button BtnIncreaseSpeed;
        [SerializeField]
        public Text TextIncreaseSpeed;
        [SerializeField]
        public Text TextIncreaseSpeedNeedCoin;
        [SerializeField]
        public Button BtnAddQuantity;
        [SerializeField]
        public Text TextAddQuantity;
        [SerializeField]
        public Text TextAddQuantityNeedCoin;
        [SerializeField]
        public Button BtnGrowUp;
        [SerializeField]
        public Button BtnClearData;

        [SerializeField]
        public RectTransform Skill;
        [SerializeField]
        public Button BtnSkill2_paper;
        [SerializeField]
        public Text TextSkillTime_paper;
        [SerializeField]
        public Text TextSkillVFX_paper;
        [SerializeField]
        public Button BtnSkill1_money;
        [SerializeField]
        public Button BtnSkill3_cola;
        [SerializeField]
        public Text TextSkillTime_cola;
        [SerializeField]
        public Text TextSkillVFX_cola;

        [SerializeField]
        public Text TextBeverageGetNum;
        [SerializeField]
        public Text TextBeverageCD;
        [SerializeField]
        public Button BtnBeverage;

        [SerializeField]
        public Button BtnMission;
        [SerializeField]
        public Button BtnSetting;

        [SerializeField]
        public Button BtnCard;
        [SerializeField]
        public Button BtnShop;
        [SerializeField]
        public Button BtnBabyGame;
        [SerializeField]
        public Button BtnTask;

        [SerializeField]
        public Button BtnHead;
        [SerializeField]
        public Text TotalGem;
        [SerializeField]
        public Text TotalCoin;
        [SerializeField]
        public Slider Slider;
        [SerializeField]
        public Text TextLevel;

        [SerializeField]
        public Button BtnWelfare;
        [SerializeField]
        public Button BtnAddCoin;
        [SerializeField]
        public Button BtnAddGem;
        [SerializeField]
        public Button BtnSignIn;

        /// <summary>
        /// Backing field for mData. The getter creates it on first read, so mData itself is never
        /// null.
        /// </summary>
        private UIMainPanelData mPrivateData;
        /// <summary>
        /// Full paper-skill cooldown. It is nonzero only between OnUseSkill and OnUseSkillEnd, and
        /// while nonzero it both blocks clicks and drives the fill in Update.
        /// </summary>
        private float m_skill2cd;
        private float m_skill3cd;
        /// <summary>
        /// Remaining paper-skill cooldown, reduced by deltaTime each frame. Divided by m_skill2cd,
        /// it gives the fill ratio.
        /// </summary>
        private float m_skill2cd_cur;
        private float m_skill3cd_cur;

        /// <summary>
        /// Number of skill buttons currently shown. It goes up in CreateNewSkill only when a hidden
        /// button is activated, and down in RecycleSkill on every click.
        /// </summary>
        private int m_cur_skillNum;

        /// <summary>
        /// True while a paper or cola skill is running, which stops CreateNewSkill from spawning.
        /// It is one flag for both skills, so ending either one clears it.
        /// </summary>
        bool isWorking = false;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            // Falls back to fresh data when uiData is null or of another type.
            mData = uiData as UIMainPanelData ?? new UIMainPanelData();

            // Hides all skill slots and starts the first spawn timer.
            InitSkill();

            Common.PlayBackground("BGM:music_game");
        }

        protected override void OnOpen(IUIData uiData)
        {
            // Skill time labels are cleared on open. Red dots and level-gated buttons are rebuilt
            // from the stored user data, so the panel shows the current state even if events fired
            // while it was closed.
            FlushData();
            TextSkillTime_cola.text = string.Empty;
            TextSkillTime_paper.text = string.Empty;
            BtnMission.transform.Find("Red").gameObject.SetActive(BaseSingleton<CoinManager>.instance.CheckIsMissionComplete());
            OnLevelUp(BaseSingleton<UserDataManager>.instance.Level);
            OnFlushCardRed(BaseSingleton<UserDataManager>.instance.IsNewCardForRed);
            OnFlushSignInRed();
            BaseSingleton<TaskManager>.instance.CheckRed();
            // The task button's height depends on the AbTest branch, the same split that selects
            // the card panel and the guide-8 target below.
            if (AbTest.IsDifferentiation())
            {
                BtnTask.transform.localPosition = new Vector3(BtnTask.transform.localPosition.x, 501,
                    BtnTask.transform.localPosition.z);
            }
            else
            {
                BtnTask.transform.localPosition = new Vector3(BtnTask.transform.localPosition.x, 738.0001f,
                    BtnTask.transform.localPosition.z);
            }
        }

        void FlushWelfare()
        {
            // The button shows only from welfare_lock_level up. While ad watches remain it shows
            // localized key "1148"; otherwise it shows the remaining cooldown as hh:mm:ss. The red
            // dot lights once the cooldown reaches zero. Update calls this every frame the
            // cooldown is positive, so the countdown text stays live.
            Text btnText = BtnWelfare.transform.Find("Text").GetComponent<Text>();
            BtnWelfare.gameObject.SetActiveOptimize(BaseSingleton<UserDataManager>.instance.Level >=
                                                    GlobalTemplate.Tem("welfare_lock_level").goobal_num);
            btnText.text = BaseSingleton<UserDataManager>.instance.WelfareWatchAdsNum > 0
                ? Localization.Get("1148")
                : TransTimeSecondIntToString(BaseSingleton<UserDataManager>.instance.WelfareCDTime);
            BtnWelfare.transform.Find("Red").gameObject
                .SetActiveOptimize(BaseSingleton<UserDataManager>.instance.WelfareCDTime <= 0);
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            // Each upgrade button does nothing at max level or when coins are short. Otherwise it
            // only raises its game event; the panel does not change levels or coins itself.
            // FlushData then redraws the level, the cost and the affordability marker.
            BtnAddQuantity.onClick.AddListener(() =>
            {
                if (!IsLvMax_CarrierNum() && BaseSingleton<CoinManager>.instance.IsEnoughToBuy(UseCoinType.main_carrierNum))
                {
                    EventMgr.Notify((int) GlobalEnum.GameEvent.AddCarrier);
                    FlushData();
                }
            });
            BtnIncreaseIncome.onClick.AddListener(() =>
            {
                if (!IsLvMax_Income() && BaseSingleton<CoinManager>.instance.IsEnoughToBuy(UseCoinType.main_income))
                {
                    EventMgr.Notify((int) GlobalEnum.GameEvent.AddIncome);
                    FlushData();
                }
            });
            BtnIncreaseSpeed.onClick.AddListener(() =>
            {
                if (!IsLvMax_Speed() && BaseSingleton<CoinManager>.instance.IsEnoughToBuy(UseCoinType.main_speed))
                {
                    EventMgr.Notify((int) GlobalEnum.GameEvent.AddSpeed);
                    FlushData();
                }
            });
            // The money skill has no cooldown check. Clicking it frees its slot at once and opens
            // its panel.
            BtnSkill1_money.onClick.AddListener(() =>
            {
                RecycleSkill(BtnSkill1_money);
                UIMgr.OpenPanel<UISkill1Panel>();
            });
            BtnSkill2_paper.onClick.AddListener(() =>
            {
                // Clicks are ignored while the paper skill's cooldown is running, so the button
                // cannot be recycled twice.
                if (m_skill2cd > 0)
                {
                    return;
                }

                // The slot is freed before the panel opens. The button is hidden and moved to the
                // front of Skill until OnUseSkill shows it again with a cooldown fill.
                RecycleSkill(BtnSkill2_paper);

                if (m_skill2cd <= 0)
                {
                    UIMgr.OpenPanel<UISkill2PaperPanel>();
                }
            });
            BtnSkill3_cola.onClick.AddListener(() =>
            {
                if (m_skill3cd > 0)
                {
                    return;
                }

                RecycleSkill(BtnSkill3_cola);

                if (m_skill3cd <= 0)
                {
                    UIMgr.OpenPanel<UISkill3colaPanel>();
                }
            });
            BtnMission.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIMapPanel>();
            });
            BtnCard.onClick.AddListener(() =>
            {
                // The card button opens one of two panels depending on the AbTest branch.
                if (AbTest.IsDifferentiation())
                {
                    UIMgr.OpenPanel<UIGetCardPanel>();
                }
                else
                {
                    UIMgr.OpenPanel<UICardPanel>();
                }
            });

            BtnTask.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UITaskPanel>();
            });
            BtnShop.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIShopPanel>();
            });
            BtnSetting.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UISettingPanel>();
            });
            BtnWelfare.onClick.AddListener(() =>
            {
                // Before the cooldown ends the click does nothing, and the label shows the
                // countdown instead.
                if (BaseSingleton<UserDataManager>.instance.WelfareCDTime <= 0)
                {
                    UIMgr.OpenPanel<UIWelfarePanel>();
                }
            });
            BtnSignIn.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UISignInPanel>();
            });
            BtnGrowUp.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIGrowUpPanel>();
            });
            BtnBabyGame.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIBabyGamePanel>();
            });

            // Each registration has a matching Unregister in OnClose with the same type arguments.
            // Add or remove them in pairs so no handler outlives the panel.
            EventMgr.Register((int)GlobalEnum.GameEvent.UpdateCoin, OnCoinChanged);
            EventMgr.Register<int, float>((int)GlobalEnum.GameEvent.OnUseSkill, OnUseSkill);
            EventMgr.Register<int>((int)GlobalEnum.GameEvent.OnUseSkillEnd, OnUseSkillEnd);
            EventMgr.Register((int)GlobalEnum.GameEvent.MissionComplate, OnMissionComplete);
            EventMgr.Register<bool>((int)GlobalEnum.GameEvent.OnFlushTaskRed, OnFlushTaskRed);
            EventMgr.Register<bool>((int)GlobalEnum.GameEvent.OnFlushCardRed, OnFlushCardRed);
            EventMgr.Register<string>((int)GlobalEnum.GameEvent.GuideNext, OnGuideNext);
            EventMgr.Register<int>((int)GlobalEnum.GameEvent.LevelUp, OnLevelUp);
            EventMgr.Register((int)GlobalEnum.GameEvent.FlushWelfare, FlushWelfare);
            EventMgr.Register((int)GlobalEnum.GameEvent.OnCreateNewSkill, OnCreateNewSkill);
            EventMgr.Register((int)GlobalEnum.GameEvent.OnFlushSignInRed, OnFlushSignInRed);

            // Re-formats the level labels with the new language's "1104" template when the
            // localization changes.
            LocalizationManager.OnLocalize += OnLocalize;
        }

        /// <summary>
        /// A spawn requested through an event. It goes through the same cap check as the timer, and
        /// CreateNewSkill restarts the timer, so the next automatic spawn is a full Skill_CD after
        /// this one.
        /// </summary>
        private void OnCreateNewSkill()
        {
            SkillCallBack(null);
        }

        void OnLocalize()
        {
            // Only the three level labels depend on the language here. Cost labels are redrawn by
            // FlushData.
            TextAddQuantity.text = string.Format(Localization.Get("1104"),
                BaseSingleton<UserDataManager>.instance.Main_carrierNum_lv);
            TextIncreaseIncome.text = string.Format(Localization.Get("1104"),
                BaseSingleton<UserDataManager>.instance.Main_income_lv);
            TextIncreaseSpeed.text = string.Format(Localization.Get("1104"),
                BaseSingleton<UserDataManager>.instance.Main_speed_lv);
        }

        /// <summary>
        /// Runs on open and on every LevelUp event. Each feature button shows only once the level
        /// reaches its threshold from GlobalTemplate.
        /// </summary>
        void OnLevelUp(int level)
        {
            BtnTask.gameObject.SetActiveOptimize(level >= GlobalTemplate.Tem("task_lock_level").goobal_num);
            BtnShop.gameObject.SetActiveOptimize(level >= GlobalTemplate.Tem("store_lock_level").goobal_num);
            BtnCard.gameObject.SetActiveOptimize(level >= GlobalTemplate.Tem("card_lock_level").goobal_num);
            FlushWelfare();
            OnFlushSignInRed();
            // The sign-in button is always hidden outside the differentiation branch, whatever the
            // level.
            if (AbTest.IsDifferentiation())
            {
                BtnSignIn.gameObject.SetActiveOptimize(level >= GlobalTemplate.Tem("bar_lock_level").goobal_num);
            }
            else
            {
                BtnSignIn.gameObject.SetActiveOptimize(false);
            }
        }

        /// <summary>
        /// The guide click handlers are added in OnGuideNext alongside each button's normal
        /// listener, so the normal action still runs. Each one removes itself, so only the first
        /// click closes the guide and records the step.
        /// </summary>
        private void Guide2OnClick()
        {
            UIMgr.ClosePanel<UIGameGuidePanel>();
            BtnAddQuantity.onClick.RemoveListener(Guide2OnClick);
            RenveVanHelper.Track("newGuide", 2, 1);
        }

        void Guide4OnClick()
        {
            UIMgr.ClosePanel<UIGameGuidePanel>();
            BtnSkill2_paper.onClick.RemoveListener(Guide4OnClick);
            RenveVanHelper.Track("newGuide", 4, 1);
        }

        /// <summary>
        /// Unlike the other guide handlers, this one records no tracking event.
        /// </summary>
        void Guide53OnClick()
        {
            UIMgr.ClosePanel<UIGameGuidePanel>();
            BtnSignIn.onClick.RemoveListener(Guide53OnClick);
        }

        /// <summary>
        /// The next step is sent after a 0.2 delay rather than at once. This panel's OnGuideNext
        /// has no "7.1" case, so it ignores the notification.
        /// </summary>
        void Guide7OnClick()
        {
            UIMgr.ClosePanel<UIGameGuidePanel>();
            BtnTask.onClick.RemoveListener(Guide7OnClick);
            Timer.DelayCallBack(0.2f, (_) =>
            {
                EventMgr.Notify((int)GlobalEnum.GameEvent.GuideNext, "7.1");
            });
            RenveVanHelper.Track("newGuide", 7, 1);
        }

        /// <summary>
        /// It removes itself from the same button that case "8" attached it to, chosen by the same
        /// AbTest check. If the checks disagree, the listener stays attached.
        /// </summary>
        void Guide8OnClick()
        {
            UIMgr.ClosePanel<UIGameGuidePanel>();
            if (AbTest.IsDifferentiation())
            {
                BtnCard.onClick.RemoveListener(Guide8OnClick);
            }
            else
            {
                BtnShop.onClick.RemoveListener(Guide8OnClick);
            }

            Timer.DelayCallBack(0.2f, (_) =>
            {
                EventMgr.Notify((int)GlobalEnum.GameEvent.GuideNext, "8.1");
            });
            RenveVanHelper.Track("newGuide", 8, 1);
        }

        void Guide11OnClick()
        {
            UIMgr.ClosePanel<UIGameGuidePanel>();
            BtnWelfare.onClick.RemoveListener(Guide11OnClick);
            RenveVanHelper.Track("newGuide", 11, 1);
        }

        void OnGuideNext(string guideKey)
        {
            // The guide steps run only while the user's IsOpenGuide flag is set; otherwise every
            // key is ignored.
            if (!BaseSingleton<UserDataManager>.instance.IsOpenGuide)
            {
                return;
            }
            // Keys are strings. "3" and any key without a case do nothing.
            switch (guideKey)
            {
                case "2":
                    UIGameGuidePanelData uiData = new UIGameGuidePanelData();
                    uiData.guideKey = 2;
                    uiData.isShowNextBtn = false;
                    uiData.targetBtn = BtnAddQuantity.GetComponent<Image>();
                    BtnAddQuantity.onClick.AddListener(Guide2OnClick);
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData);
                    break;
                case "3":

                    break;
                case "4":
                    // Step 4 closes the grow-up panel first so the highlighted paper-skill button
                    // is not covered.
                    UIGameGuidePanelData uiData4 = new UIGameGuidePanelData();
                    uiData4.guideKey = 4;
                    uiData4.isShowNextBtn = false;
                    uiData4.targetBtn = BtnSkill2_paper.GetComponent<Image>();
                    BtnSkill2_paper.onClick.AddListener(Guide4OnClick);
                    UIMgr.ClosePanel<UIGrowUpPanel>();
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData4);
                    break;
                case "5":
                    // Steps 5 and 6 target the grow-up button but attach no click listener here.
                    // They set a user-data flag and move the main camera to a fixed position.
                    UIGameGuidePanelData uiData5 = new UIGameGuidePanelData();
                    uiData5.guideKey = 5;
                    uiData5.isShowNextBtn = false;
                    uiData5.targetBtn = BtnGrowUp.GetComponent<Image>();
                    uiData5.frameY = 618f;
                    BaseSingleton<UserDataManager>.instance.IsGuideLinliaoji5 = true;
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData5);
                    Camera.main.transform.localPosition = new Vector3(-1.064132f, -1.134898f, 0);
                    break;
                case "5.3":
                    // Reuses guide key 5 as a follow-up step with no frame, pointing at the
                    // sign-in button.
                    UIGameGuidePanelData uiData53 = new UIGameGuidePanelData();
                    uiData53.guideKey = 5;
                    uiData53.isShowNextBtn = false;
                    uiData53.targetBtn = BtnSignIn.GetComponent<Image>();
                    uiData53.frameY = 618f;
                    uiData53.isShowFrame = false;
                    uiData53.isSubsequentStep = true;
                    BtnSignIn.onClick.AddListener(Guide53OnClick);
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData53);
                    break;
                case "6":
                    UIGameGuidePanelData uiData6 = new UIGameGuidePanelData();
                    uiData6.guideKey = 6;
                    uiData6.isShowNextBtn = false;
                    uiData6.targetBtn = BtnGrowUp.GetComponent<Image>();
                    uiData6.frameY = 618f;
                    BaseSingleton<UserDataManager>.instance.IsGuideLinliaoji6 = true;
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData6);
                    Camera.main.transform.localPosition = new Vector3(-1.064132f, -1.134898f, 0f);
                    break;
                case "7":
                    UIGameGuidePanelData uiData7 = new UIGameGuidePanelData();
                    uiData7.guideKey = 7;
                    uiData7.isShowNextBtn = false;
                    uiData7.targetBtn = BtnTask.GetComponent<Image>();
                    BtnTask.onClick.AddListener(Guide7OnClick);
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData7);
                    break;
                case "8":
                    UIGameGuidePanelData uiData8 = new UIGameGuidePanelData();
                    uiData8.guideKey = 8;
                    uiData8.isShowNextBtn = false;
                    if (AbTest.IsDifferentiation())
                    {
                        uiData8.targetBtn = BtnCard.GetComponent<Image>();
                        BtnCard.onClick.AddListener(Guide8OnClick);
                    }
                    else
                    {
                        uiData8.targetBtn = BtnShop.GetComponent<Image>();
                        BtnShop.onClick.AddListener(Guide8OnClick);
                    }
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData8);
                    break;
                case "9":
                    // Step 9 highlights no button and relies on the guide panel's own next button.
                    UIGameGuidePanelData uiData9 = new UIGameGuidePanelData();
                    uiData9.guideKey = 9;
                    uiData9.isShowNextBtn = true;
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData9);
                    break;
                case "11":
                    UIGameGuidePanelData uiData11 = new UIGameGuidePanelData();
                    uiData11.guideKey = 11;
                    uiData11.isShowNextBtn = false;
                    uiData11.targetBtn = BtnWelfare.GetComponent<Image>();
                    uiData11.frameY = 618f;
                    BtnWelfare.onClick.AddListener(Guide11OnClick);
                    UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, uiData11);
                    break;
            }
        }

        void OnFlushTaskRed(bool isRed)
        {
            // Each red-dot toggle needs a child named "Red" under its button; Find returns null
            // without it.
            BtnTask.transform.Find("Red").gameObject.SetActive(isRed);
        }

        void OnFlushCardRed(bool isRed)
        {
            // The flag is also stored in UserDataManager so that OnOpen can restore the card red
            // dot later.
            BaseSingleton<UserDataManager>.instance.IsNewCardForRed = isRed;
            BtnCard.transform.Find("Red").gameObject.SetActive(isRed);
        }

        void OnFlushSignInRed()
        {
            // Red whenever the last sign-in date is not today, including after the day changes
            // while the panel is open, once this is called again.
            bool isRed = !BaseSingleton<UserDataManager>.instance.IsToday(BaseSingleton<UserDataManager>.instance
                .LastSignInDate);
            BtnSignIn.transform.Find("Red").gameObject.SetActive(isRed);
        }

        void OnMissionComplete()
        {
            BtnMission.transform.Find("Red").gameObject.SetActive(true);
        }

        /// <summary>
        /// Stores the cooldown as both total and remaining. It turns off the button's animator and
        /// resets its scale so the fill is shown on a still button, then re-shows the button hidden
        /// by RecycleSkill. m_cur_skillNum is not touched, so a running skill does not count toward
        /// the cap. Other skill ids are ignored.
        /// </summary>
        void OnUseSkill(int skillId, float cd)
        {
            switch (skillId)
            {
                case (int)GlobalEnum.Skill.PaperHand:
                    isWorking = true;
                    m_skill2cd = cd;
                    m_skill2cd_cur = cd;
                    BtnSkill2_paper.GetComponent<Animator>().enabled = false;
                    BtnSkill2_paper.transform.localScale = Vector3.one;
                    BtnSkill2_paper.gameObject.SetActive(true);
                    break;
                case (int)GlobalEnum.Skill.ColaHand:
                    isWorking = true;
                    m_skill3cd = cd;
                    m_skill3cd_cur = cd;
                    BtnSkill3_cola.GetComponent<Animator>().enabled = false;
                    BtnSkill3_cola.transform.localScale = Vector3.one;
                    BtnSkill3_cola.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Zeroing the total stops Update's countdown for that skill. The button is hidden and its
        /// animator turned back on for its next spawn.
        /// </summary>
        void OnUseSkillEnd(int skillId)
        {
            switch (skillId)
            {
                case (int)GlobalEnum.Skill.PaperHand:
                    isWorking = false;
                    m_skill2cd = 0f;
                    m_skill2cd_cur = 0f;
                    BtnSkill2_paper.gameObject.SetActive(false);
                    BtnSkill2_paper.GetComponent<Animator>().enabled = true;
                    break;
                case (int)GlobalEnum.Skill.ColaHand:
                    isWorking = false;
                    m_skill3cd = 0f;
                    m_skill3cd_cur = 0f;
                    BtnSkill3_cola.gameObject.SetActive(false);
                    BtnSkill3_cola.GetComponent<Animator>().enabled = true;
                    break;
            }
        }

        private void Update()
        {
            // Example: with cd 10, after 2.5 seconds of frames the remaining time is 7.5 and the
            // fill is 0.75. Nothing here stops at zero; the countdown continues until
            // OnUseSkillEnd zeroes the total.
            if (m_skill2cd > 0)
            {
                m_skill2cd_cur -= Time.deltaTime;
                BtnSkill2_paper.transform.Find("Schedule").GetComponent<Image>().fillAmount = m_skill2cd_cur / m_skill2cd;
            }

            if (m_skill3cd > 0)
            {
                m_skill3cd_cur -= Time.deltaTime;
                BtnSkill3_cola.transform.Find("Schedule").GetComponent<Image>().fillAmount = m_skill3cd_cur / m_skill3cd;
            }

            // The welfare cooldown lives on the user-data singleton and only counts down while
            // this panel updates. On the frame it crosses zero, and only if the level is unlocked
            // and no watches are left, the watch count is refilled to 3. For example, 0.01 minus a
            // 0.016 frame gives -0.006, which triggers the refill.
            if (BaseSingleton<UserDataManager>.instance.WelfareCDTime > 0)
            {
                BaseSingleton<UserDataManager>.instance.WelfareCDTime -= Time.deltaTime;
                if (BaseSingleton<UserDataManager>.instance.WelfareCDTime <= 0 &&
                    BaseSingleton<UserDataManager>.instance.Level >=
                    GlobalTemplate.Tem("welfare_lock_level").goobal_num &&
                    BaseSingleton<UserDataManager>.instance.WelfareWatchAdsNum == 0 &&
                    BaseSingleton<UserDataManager>.instance.WelfareCDTime <= 0)
                {
                    BaseSingleton<UserDataManager>.instance.WelfareWatchAdsNum = 3;
                }

                FlushWelfare();
            }

            // Total play time grows by every frame's deltaTime while this panel's Update runs.
            BaseSingleton<UserDataManager>.instance.CumulativeTime += Time.deltaTime;
        }

        /// <summary>
        /// Each part is truncated by an int cast and padded to two digits when below 10. Example:
        /// 3725 gives h 1.03, m (125/60) 2.08 and s 5, so the result is "01:02:05". Hours of 100 or
        /// more print three digits. If an exception occurs, it is logged and the partial string is
        /// returned.
        /// </summary>
        public string TransTimeSecondIntToString(float second)
        {
            string re = string.Empty;
            try
            {
                float h = second / 3600;
                float m = (second % 3600) / 60;
                float s = second % 60;
                if (h < 10)
                {
                    re = re + ("0" + ((int) h).ToString());
                }
                else
                {
                    re = re + ((int) h).ToString();
                }

                re += ":";
                if (m < 10)
                {
                    re = re + ("0" + ((int) m).ToString());
                }
                else
                {
                    re = re + ((int) m).ToString();
                }

                re += ":";
                if (s < 10)
                {
                    re = re + ("0" + ((int) s).ToString());
                }
                else
                {
                    re = re + ((int) s).ToString();
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Catch:" + e.Message);
            }
            return re;
        }

        /// <summary>
        /// Any coin change redraws costs and affordability markers.
        /// </summary>
        private void OnCoinChanged()
        {
            FlushData();
        }

        /// <summary>
        /// Redraws the three level labels, their costs (or "MAX" at the cap) and a marker under
        /// each "NeedCoin" child that shows when the upgrade is affordable.
        /// </summary>
        void FlushData()
        {
            TextAddQuantity.text = string.Format(Localization.Get("1104"),
                BaseSingleton<UserDataManager>.instance.Main_carrierNum_lv);
            TextIncreaseIncome.text = string.Format(Localization.Get("1104"),
                BaseSingleton<UserDataManager>.instance.Main_income_lv);
            TextIncreaseSpeed.text = string.Format(Localization.Get("1104"),
                BaseSingleton<UserDataManager>.instance.Main_speed_lv);

            // The cost is read through GetValue and formatted by UnitConversion for display.
            TextAddQuantityNeedCoin.text = IsLvMax_CarrierNum()
                ? "MAX"
                : UnitConversion.StringDisplay(BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_carrierNum).GetValue());
            TextIncreaseIncomeNeedCoin.text = IsLvMax_Income()
                ? "MAX"
                : UnitConversion.StringDisplay(BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_income).GetValue());
            TextIncreaseSpeedNeedCoin.text = IsLvMax_Speed()
                ? "MAX"
                : UnitConversion.StringDisplay(BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_speed).GetValue());

            // Affordable means not at max and TotalCoin at least the cost, written as greater than
            // or equal. The buttons' own click checks use CoinManager.IsEnoughToBuy instead.
            bool isCanUpgrade1 = !IsLvMax_CarrierNum() && (BaseSingleton<UserDataManager>.instance.TotalCoin > BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_carrierNum) || BaseSingleton<UserDataManager>.instance.TotalCoin == BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_carrierNum));
            BtnAddQuantity.transform.Find("NeedCoin/RawImage").gameObject.SetActive(isCanUpgrade1);
            bool isCanUpgrade2 = !IsLvMax_Income() && (BaseSingleton<UserDataManager>.instance.TotalCoin > BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_income) || BaseSingleton<UserDataManager>.instance.TotalCoin == BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_income));
            BtnIncreaseIncome.transform.Find("NeedCoin/RawImage").gameObject.SetActive(isCanUpgrade2);
            bool isCanUpgrade3 = !IsLvMax_Speed() && (BaseSingleton<UserDataManager>.instance.TotalCoin > BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_speed) || BaseSingleton<UserDataManager>.instance.TotalCoin == BaseSingleton<CoinManager>.instance.GetNeedCoin(UseCoinType.main_speed));
            BtnIncreaseSpeed.transform.Find("NeedCoin/RawImage").gameObject.SetActive(isCanUpgrade3);
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        /// <summary>
        /// Destroying "SkillCD" here stops spawn callbacks from reaching a closed panel.
        /// </summary>
        protected override void OnClose()
        {
            EventMgr.Unregister((int)GlobalEnum.GameEvent.UpdateCoin, OnCoinChanged);
            EventMgr.Unregister<int, float>((int)GlobalEnum.GameEvent.OnUseSkill, OnUseSkill);
            EventMgr.Unregister<int>((int)GlobalEnum.GameEvent.OnUseSkillEnd, OnUseSkillEnd);
            EventMgr.Unregister((int)GlobalEnum.GameEvent.MissionComplate, OnMissionComplete);
            EventMgr.Unregister<bool>((int)GlobalEnum.GameEvent.OnFlushTaskRed, OnFlushTaskRed);
            EventMgr.Unregister<bool>((int)GlobalEnum.GameEvent.OnFlushCardRed, OnFlushCardRed);
            EventMgr.Unregister<string>((int)GlobalEnum.GameEvent.GuideNext, OnGuideNext);
            EventMgr.Unregister<int>((int)GlobalEnum.GameEvent.LevelUp, OnLevelUp);
            EventMgr.Unregister((int)GlobalEnum.GameEvent.FlushWelfare, FlushWelfare);
            EventMgr.Unregister((int)GlobalEnum.GameEvent.OnCreateNewSkill, OnCreateNewSkill);
            EventMgr.Unregister((int)GlobalEnum.GameEvent.OnFlushSignInRed, OnFlushSignInRed);

            LocalizationManager.OnLocalize -= OnLocalize;
            Timer.DestroyTimer("SkillCD");
        }

        /// <summary>
        /// All three upgrades share one level cap from GetMain_lv_max; reaching it turns the cost
        /// label into "MAX" and blocks the button.
        /// </summary>
        bool IsLvMax_CarrierNum()
        {
            return BaseSingleton<UserDataManager>.instance.Main_carrierNum_lv >= BaseSingleton<UserDataManager>.instance.GetMain_lv_max();
        }

        bool IsLvMax_Income()
        {
            return BaseSingleton<UserDataManager>.instance.Main_income_lv >= BaseSingleton<UserDataManager>.instance.GetMain_lv_max();
        }

        bool IsLvMax_Speed()
        {
            return BaseSingleton<UserDataManager>.instance.Main_speed_lv >= BaseSingleton<UserDataManager>.instance.GetMain_lv_max();
        }

        #region 按钮

        /// <summary>
        /// Hides the first three children of Skill and starts the spawn timer. Later timers are
        /// re-created by CreateNewSkill and RecycleSkill rather than by this method.
        /// </summary>
        void InitSkill()
        {
            Skill.GetChild(0).gameObject.SetActiveOptimize(false);
            Skill.GetChild(1).gameObject.SetActiveOptimize(false);
            Skill.GetChild(2).gameObject.SetActiveOptimize(false);

            Timer.AddTimer(Skill_CD, false, 1, "SkillCD", SkillCallBack);
        }

        void SkillCallBack(params object[] args)
        {
            // At the cap it returns without starting a new timer, so spawning stops until
            // RecycleSkill, called at the cap, restarts it.
            if (m_cur_skillNum >= Skill_TotalNum)
            {
                return;
            }

            CreateNewSkill();
        }

        void CreateNewSkill()
        {
            // Below level 2 or while a skill runs, nothing spawns, but the timer is still
            // restarted at the end so spawning is retried after another Skill_CD.
            if (BaseSingleton<UserDataManager>.instance.Level >= 2 && !isWorking)
            {
                // Random.Range with ints excludes the upper bound, so it picks among the first (3
                // - shown) children. Shown buttons are moved to the end and recycled ones to the
                // front, which keeps hidden buttons at the start. Example: with one shown,
                // Range(0, 2) picks child 0 or 1.
                int num = UnityEngine.Random.Range(0, Skill_TotalNum - m_cur_skillNum);
                GameObject go = Skill.GetChild(num).gameObject;
                //首次产生 纸巾技能
                if (!BaseSingleton<UserDataManager>.instance.IsGetFirstFreeAd)
                {
                    go = BtnSkill2_paper.gameObject;
                }

                // Moving the chosen button last keeps the hidden ones grouped at the front for the
                // next random pick.
                go.transform.SetSiblingIndex(2);
                // The paper skill may already be shown before the first free ad; it is not counted twice.
                if (!go.activeSelf)
                {
                    m_cur_skillNum++;
                }
                go.SetActiveOptimize(true);

                // The first-paper-skill guide step runs only when no level-up panel is open.
                if (!BaseSingleton<UserDataManager>.instance.IsGetFirstFreeAd && UIMgr.GetPanel<UILevelUpPanel>() == null)
                {
                    EventMgr.Notify((int)GlobalEnum.GameEvent.GuideNext, "4");
                }
            }
            // The timer is restarted on every call, so each spawn attempt schedules the next one a
            // full Skill_CD later.
            Timer.DestroyTimer("SkillCD");
            Timer.AddTimer(Skill_CD, false, 1, "SkillCD", SkillCallBack);
        }

        void RecycleSkill(Button skillBtn)
        {
            // Only at the cap does SkillCallBack stop rescheduling, so freeing a slot from that
            // state must start a new timer.
            if (m_cur_skillNum >= Skill_TotalNum)
            {
                Timer.DestroyTimer("SkillCD");
                Timer.AddTimer(Skill_CD, false, 1, "SkillCD", SkillCallBack);
            }

            skillBtn.gameObject.SetActive(false);
            // Moving it to index 0 keeps it inside the range CreateNewSkill picks from.
            skillBtn.transform.SetSiblingIndex(0);
            m_cur_skillNum--;
        }
        #endregion

        /// <summary>
        /// The setter also writes the base class's mUIData so both sides hold the same data.
        /// Setting null resets the backing field, and the next read creates new data.
        /// </summary>
        public UIMainPanelData mData
        {
            get => mPrivateData ?? (mPrivateData = new UIMainPanelData());
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        /// <summary>
        /// Drops every serialized reference and the panel data. A later mData read returns fresh
        /// data rather than null.
        /// </summary>
        protected override void ClearUIComponents()
        {
            BtnIncreaseIncome = null;
            TextIncreaseIncome = null;
            TextIncreaseIncomeNeedCoin = null;
            BtnIncreaseSpeed = null;
            TextIncreaseSpeed = null;
            TextIncreaseSpeedNeedCoin = null;
            BtnAddQuantity = null;
            TextAddQuantity = null;
            TextAddQuantityNeedCoin = null;
            BtnGrowUp = null;
            BtnClearData = null;
            Skill = null;
            BtnSkill2_paper = null;
            TextSkillTime_paper = null;
            TextSkillVFX_paper = null;
            BtnSkill1_money = null;
            BtnSkill3_cola = null;
            TextSkillTime_cola = null;
            TextSkillVFX_cola = null;
            TextBeverageGetNum = null;
            TextBeverageCD = null;
            BtnBeverage = null;
            BtnMission = null;
            BtnSetting = null;
            BtnCard = null;
            BtnShop = null;
            BtnBabyGame = null;
            BtnTask = null;
            BtnHead = null;
            TotalGem = null;
            TotalCoin = null;
            Slider = null;
            TextLevel = null;
            BtnWelfare = null;
            BtnAddCoin = null;
            BtnAddGem = null;
            BtnSignIn = null;
            mData = null;
        }
    }
}
