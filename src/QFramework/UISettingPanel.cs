/*
 * Lets the player toggle music and sound and switch between Chinese and English. When
 * GameGate.isDebug is set, it also lets the player grant resources or clear saved data. Each audio
 * setting is a pair of buttons: the red one shows while the setting is off and the green one while
 * it is on. A click swaps the pair and writes the new state through Voice. The language dropdown
 * shows the current language on BtnDropdown and the other language on DropdownOn; choosing it
 * switches the language and relabels both.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UISettingPanelData : UIPanelData
	{
	}
	public class UISettingPanel : UIPanel
	{
		public const string NAME = "UISettingPanel";
		[SerializeField]
		public UnityEngine.UI.RawImage Mask;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnRedMusic;
		[SerializeField]
		public UnityEngine.UI.Button BtnGreenMusic;
		[SerializeField]
		public UnityEngine.UI.Button BtnRedSound;
		[SerializeField]
		public UnityEngine.UI.Button BtnGreenSound;
		[SerializeField]
		public UnityEngine.UI.Button DropdownOn;
		[SerializeField]
		public UnityEngine.UI.Text TextDropdownOn;
		[SerializeField]
		public UnityEngine.UI.Button BtnDropdown;
		/// <summary>
		/// Inside this class the name Debug refers to this field, so UnityEngine's logger needs its
		/// full name here.
		/// </summary>
		[SerializeField]
		public RectTransform Debug;
		[SerializeField]
		public Button BtnCoin;
		[SerializeField]
		public Button BtnGem;
		[SerializeField]
		public Button BtnLevel;
		[SerializeField]
		public Button BtnClear;
		private UISettingPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISettingPanelData ?? new UISettingPanelData();
            // The debug group's visibility is set once at init, not on each open.
            Debug.gameObject.SetActive(GameGate.isDebug);
        }

		protected override void OnOpen(IUIData uiData)
		{
			FlushDropdown();
			// The audio buttons are synced to the stored Voice state on every open rather than
			// once at init.
			BtnRedSound.gameObject.SetActiveOptimize(!Voice.GetVoice());
			BtnGreenSound.gameObject.SetActiveOptimize(Voice.GetVoice());
			BtnRedMusic.gameObject.SetActiveOptimize(!Voice.GetMusic());
			BtnGreenMusic.gameObject.SetActiveOptimize(Voice.GetMusic());
		}

		void FlushDropdown()
		{
			// Only Chinese and English are handled; any other language leaves both labels as they
			// are.
			switch (Localization.GetCurrentLangageType())
			{
				case Localization.LanguageType.Chinese:
					BtnDropdown.transform.Find("Label").GetComponent<Text>().text = "简体中文";
					TextDropdownOn.text = "English";
					break;
				case Localization.LanguageType.English:
					BtnDropdown.transform.Find("Label").GetComponent<Text>().text = "English";
					TextDropdownOn.text = "简体中文";
					break;
			}

		}


		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();
			BtnDropdown.onClick.AddListener(() =>
			{
				// Toggles the option list open and closed.
				DropdownOn.gameObject.SetActive(!DropdownOn.gameObject.activeSelf);
			});
			DropdownOn.onClick.AddListener(() =>
			{
				DropdownOn.gameObject.SetActive(false);
				// The list is hidden before the switch, so it is closed when the labels refresh.
				ChangeLanguage();
			});

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});

			BtnRedMusic.onClick.AddListener(() =>
			{
				BtnRedMusic.gameObject.SetActiveOptimize(false);
				BtnGreenMusic.gameObject.SetActiveOptimize(true);
				Voice.SetMusic(true);
			});
			BtnGreenMusic.onClick.AddListener(() =>
			{
				BtnRedMusic.gameObject.SetActiveOptimize(true);
				BtnGreenMusic.gameObject.SetActiveOptimize(false);
				Voice.SetMusic(false);
			});

			BtnRedSound.onClick.AddListener(() =>
			{
				BtnRedSound.gameObject.SetActiveOptimize(false);
				BtnGreenSound.gameObject.SetActiveOptimize(true);
				Voice.SetVoice(true);
			});
			BtnGreenSound.onClick.AddListener(() =>
			{
				BtnRedSound.gameObject.SetActiveOptimize(true);
				BtnGreenSound.gameObject.SetActiveOptimize(false);
				Voice.SetVoice(false);
			});

            BtnCoin.onClick.AddListener(() =>
            {
                // Each debug handler checks the flag again when clicked and does nothing while it
                // is off.
                if(!GameGate.isDebug)
                {
                    return;
                }
                BaseSingleton<CoinManager>.instance.AddCoin(new BigDecimal("1000000000"), false);
            });
            BtnGem.onClick.AddListener(() =>
            {
                if (!GameGate.isDebug)
                {
                    return;
                }
                BaseSingleton<UserDataManager>.instance.Gem += 1000;
            });
            BtnLevel.onClick.AddListener(() =>
            {
                if (!GameGate.isDebug)
                {
                    return;
                }
                BaseSingleton<UserDataManager>.instance.AddExp(10000);
            });
            BtnClear.onClick.AddListener(() =>
            {
                if (!GameGate.isDebug)
                {
                    return;
                }
                BaseSingleton<UserDataManager>.instance.ClearData();
            });
        }

        private void ChangeLanguage()
		{
			// Switches to the other supported language; any other current language is left
			// unchanged.
			switch (Localization.GetCurrentLangageType())
			{
				case Localization.LanguageType.Chinese:
					Localization.SwitchLanguage("en");
					break;
				case Localization.LanguageType.English:
					Localization.SwitchLanguage("ch");
					break;
			}
			// Runs after the switch so that the labels read the new language.
			FlushDropdown();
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
		public UISettingPanelData mData
		{
			get
			{
				// The getter creates empty data on first read, and the setter keeps the base
				// mUIData in step.
				return mPrivateData ?? (mPrivateData = new UISettingPanelData());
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
			BtnRedMusic = null;
			BtnGreenMusic = null;
			BtnRedSound = null;
			BtnGreenSound = null;
			DropdownOn = null;
			TextDropdownOn = null;
			BtnDropdown = null;
            Debug = null;
            BtnCoin = null;
            BtnGem = null;
            BtnLevel = null;
            BtnClear = null;

            // Clears both the private and the base data references.
            mData = null;
		}
	}
}
