/*
 * Fills a map panel with one row per mission template. Rows up to the player's current mission are
 * unlocked, and the player can move on to the next mission once it is complete. OnOpen walks the
 * template list, reuses existing rows under Group and clones the first row when it needs more. It
 * then hands each row to InitChild with a one-based mission id. InitChild reads mission data,
 * clear records and live income from shared singletons, toggles the row's parts, and wires a click
 * handler that records a clear entry and moves CurMissionId forward.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIMapPanelData : UIPanelData
	{
	}
	public class UIMapPanel : UIPanel
	{
		[SerializeField]
		private Texture2D texture;
		public const string NAME = "UIMapPanel";
		[SerializeField]
		public UnityEngine.UI.RawImage Mask;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public RectTransform Group;

		[SerializeField]
		public Text textCurNeedLv;
		[SerializeField]
		public Text textCurNeedCoin;

		private UIMapPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			// The cast falls back to a fresh empty data object when the caller passes null or
			// another type, so mData is set after init.
			mData = uiData as UIMapPanelData ?? new UIMapPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			var parent = Group;
			// The first row is the clone template, so Group needs at least one child before the
			// panel opens.
			var child = Group.GetChild(0);

			int i = 0;
			foreach (MissionTemplate item in MissionTemplate.Lis())
			{
				Transform tran;
				// Rows already under Group are reused by index on every open; rows past the number
				// of templates are left as they were.
				if (i < parent.childCount) //复用
				{
					tran = parent.GetChild(i);
				}
				else
				{
					tran = Instantiate(child);
					tran.SetParent(parent);
					// SetParent keeps the world transform by default, which can change localScale,
					// so the clone's scale is reset to 1.
					tran.localScale = Vector3.one;
				}

				// Mission ids are one-based, and a row is unlocked once CurMissionId reaches its
				// id. With CurMissionId 3, rows 1 to 3 are unlocked and row 4 onward is locked.
				InitChild(tran, i + 1, BaseSingleton<UserDataManager>.instance.CurMissionId >= (i + 1));
				i++;
			}
		}
		private void InitChild(Transform child, int missionId, bool isUnlock)
		{
			child.GetComponent<RectTransform>().localPosition = new Vector3(0, 0 * (missionId - 1), 0);
			var icon = child.Find("Icon");
			var name = child.Find("Name").GetComponent<LocalizationText>();
			var des = child.Find("Des").GetComponent<LocalizationText>();
			var textNeedCoin = child.Find("BtnOpen/TextNeedCoin").GetComponent<Text>();
			var lockPart = child.Find("Lock");
			var nameBgCur = child.Find("NameBg/Cur");
			var textNeedLv = child.Find("Lock/LevelUnlock").GetComponent<LocalizationText>();


			var itemTemplate = MissionTemplate.Tem(missionId.ToString());
			name.KeyString = itemTemplate.mission_name.ToString();
			des.KeyString = itemTemplate.mission_des.ToString();
			textNeedLv.text = string.Format(Localization.Get("1202"), itemTemplate.level.ToString());
			textNeedCoin.text = itemTemplate.golden.ToString();

			lockPart.gameObject.SetActive(!isUnlock);
			child.Find("NameBg").gameObject.SetActive(isUnlock);
			// Only the row that matches CurMissionId shows the current-mission marker.
			nameBgCur.gameObject.SetActive(missionId == BaseSingleton<UserDataManager>.instance.CurMissionId);
			child.Find("BtnOpen").gameObject.SetActive(!isUnlock);
			child.Find("EarningPower").gameObject.SetActive(isUnlock);
			child.Find("Grade").gameObject.SetActive(false);
			child.Find("GradeOk").gameObject.SetActive(false);

			// Clear records fill in the grade and earning power for finished missions; if several
			// records share an id, the last one in the list wins.
			BaseSingleton<UserDataManager>.instance.MissionClearDatas.ForEach((item) =>
			{
				if (item.id == missionId)
				{
					child.Find("Grade").gameObject.SetActive(true);
					child.Find("GradeOk").gameObject.SetActive(true);
					child.Find("Grade/TextTotalPeople").GetComponent<LocalizationText>().text = string.Format(Localization.Get("1158"), item.allCustomNum);
					child.Find("Grade/TextTotalIncome").GetComponent<LocalizationText>().text = string.Format(Localization.Get("1159"), item.allIncome);
					child.Find("EarningPower/Num").GetComponent<LocalizationText>().text = string.Format(Localization.Get("1201"), item.earningPower);
				}
			});

			// This runs after the clear-record loop, so the current mission always shows live
			// income per second, formatted to two decimals.
			if (missionId == BaseSingleton<UserDataManager>.instance.CurMissionId)
			{
				child.Find("EarningPower/Num").GetComponent<LocalizationText>().text = string.Format(Localization.Get("1201"), BaseSingleton<CardManager>.instance.GetIncomeSec().ToString("#0.00"));
			}

			// Only the row right after the current mission can be completed, and only when
			// CoinManager reports the current mission done. With CurMissionId 3, only mission 4
			// qualifies. The value is captured here and not checked again when the row is clicked.
			bool isComplete = missionId == BaseSingleton<UserDataManager>.instance.CurMissionId + 1 && BaseSingleton<CoinManager>.instance.CheckIsMissionComplete();
			child.Find("BtnOpen").GetComponent<Image>().sprite = isComplete ? UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "banner") : UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "banner_2");


			// Rows are reused across opens, so old listeners are removed first; otherwise handlers
			// added by earlier opens would all fire on one click.
			child.GetComponent<Button>().onClick.RemoveAllListeners();
			child.GetComponent<Button>().onClick.AddListener(() =>
			{
				if (isComplete)
				{
					MissionClearData data = new MissionClearData();
					// CurMissionId is read before it is reassigned below, so the record belongs to
					// the mission being left.
					data.id = BaseSingleton<UserDataManager>.instance.CurMissionId;
					data.allIncome = BaseSingleton<UserDataManager>.instance.TotalCoin.GetValue();
					data.allCustomNum = BaseSingleton<UserDataManager>.instance.GoneCustomerCount;
					data.earningPower = BaseSingleton<CardManager>.instance.GetIncomeSec().ToString("#0.00");
					BaseSingleton<UserDataManager>.instance.MissionClearDatas.Add(data);


					Debug.Log("打开关卡：" + missionId);
					EventMgr.Notify(UIEvent.OnOpenMission);
					// This is set after the event is raised, so listeners still see the previous
					// mission id.
					BaseSingleton<UserDataManager>.instance.CurMissionId = missionId;

					CloseSelf();
				}
			});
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
		void Update()
		{
			if (Input.GetKeyDown(KeyCode.V))
			{
				WJUtils.SetCaptureScreenParm(false, new Vector2(500, 500));
				texture = WJUtils.CaptureScreen(false);
				var path = WJUtils.SaveTextureToTemporaryFolderPath(texture);
				Debug.Log(path);
				texture = WJUtils.CaptureScreenFromFile(path);
				// The sprite rect takes a 500 by 500 region, so the reloaded texture must be at
				// least that size.
				this.transform.Find("IconMask/Image").GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, 500, 500), new Vector2(0.5f, 0.5f));
			}


		}



		/// <summary>
		/// The getter creates empty data on first read. The setter also updates the base mUIData so
		/// both references hold the same object.
		/// </summary>
		public UIMapPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIMapPanelData());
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
			Group = null;
			textCurNeedLv = null;
			textCurNeedCoin = null;


			// This clears both references; the next read of mData creates a new empty instance.
			mData = null;
		}
	}
}
