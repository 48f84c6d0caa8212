using System;
using QFramework;
using UnityEngine;

/// <summary>
/// The start: loads the save, opens the main panel, the offline reward and, in a new game, guide
/// step 1. On pause or quit it keeps the leave time and saves.
/// </summary>
public class GameGate : MonoBehaviour
{
    /// <summary>
    /// A development build, where the settings panel's cheat buttons work.
    /// </summary>
    public static bool isDebug
    {
        get { return Debug.isDebugBuild; }
    }

    private void Start()
    {
        bool isNewGame = !UserDataManager.instance.LoadUserData();
        TaskManager.instance.Init();
        CoinManager.instance.Init();
        UIMgr.OpenPanel<UIMainPanel>();
        UIMgr.OpenPanel<UIOfflineRewardPanel>();
        if (isNewGame)
        {
            UIGameGuidePanelData guideData = new UIGameGuidePanelData();
            guideData.guideKey = 1;
            guideData.isShowNextBtn = true;
            UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, guideData);
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveLeave();
        }
    }

    private void OnApplicationQuit()
    {
        SaveLeave();
    }

    private void SaveLeave()
    {
        UserDataManager.instance.LastLeaveDate = DateTime.Now;
        UserDataManager.instance.SaveUserData();
    }
}
