using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Record of a mission left behind, shown on the map.
/// </summary>
public class MissionClearData
{
    public int id;
    public string allIncome;
    public long allCustomNum;
    public string earningPower;
}

/// <summary>
/// An owned customer card: its level and the chips collected toward the next one.
/// </summary>
public class CardData
{
    public int id;
    public int Level;
    public int Chip_1;
    public int Chip_2;
    public int Chip_3;
    public int Chip_4;
    public int Chip_5;
}

/// <summary>
/// The player's state, kept in one JSON save file under Application.persistentDataPath. Every
/// public field is saved; the initial values are a new game.
/// </summary>
public class UserDataManager : BaseSingleton<UserDataManager>
{
    private const string FileName = "UserData.json";
    private static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

    public int Level = 1;
    public float Exp;
    public BigDecimal TotalCoin = new BigDecimal("0");
    public int Gem;
    public int CurMissionId = 1;
    public int Main_carrierNum_lv = 1;
    public int Main_income_lv = 1;
    public int Main_speed_lv = 1;
    public int Minor_lineCount_lv;
    public int Minor_lineupRate_lv;
    public int Minor_beverage_lv;
    public int Minor_speed_lv;
    public int Minor_income_lv;
    public List<CardData> Cards = new List<CardData>();
    public List<MissionClearData> MissionClearDatas = new List<MissionClearData>();
    public List<string> CurTasks = new List<string>();
    public List<string> SentTaskKeys = new List<string>();
    public long GoneCustomerCount;
    public float CumulativeTime;
    public DateTime LastLeaveDate = DateTime.MinValue;
    public DateTime LastSignInDate = DateTime.MinValue;
    public int Condition_qiandao_num;
    public int Condition_rewardAd_num;
    public bool IsHireManager;
    public float HireManagerLv;
    public int OffLineTimeMins = 120;
    public int WelfareWatchAdsNum = 3;
    public float WelfareCDTime;
    public bool IsGetFirstFreeAd;
    public bool IsGetFirstFreeCard;
    public bool IsNewCardForRed;
    public bool IsOpenGuide = true;
    public bool IsGuideLinliaoji5;
    public bool IsGuideLinliaoji6;
    /// <summary>
    /// Draws still to come of a ten-draw.
    /// </summary>
    public int lottery10;

    private static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, FileName); }
    }

    /// <summary>
    /// Reads the save file into this instance. Returns false, leaving a new game, when there is none.
    /// </summary>
    public bool LoadUserData()
    {
        if (!File.Exists(SavePath))
        {
            return false;
        }
        JsonConvert.PopulateObject(File.ReadAllText(SavePath), this, s_settings);
        return true;
    }

    public void SaveUserData()
    {
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(this, Formatting.Indented));
    }

    /// <summary>
    /// Starts a new game and saves it.
    /// </summary>
    public void ClearData()
    {
        JsonConvert.PopulateObject(JsonConvert.SerializeObject(new UserDataManager()), this, s_settings);
        SaveUserData();
    }

    /// <summary>
    /// Levels come from MissionLevelTemplate rows 1001 on (1000 + Level): while the exp reaches the
    /// row's max_level it is spent, the level rises and the row's levelreward coins are paid.
    /// </summary>
    public void AddExp(float exp)
    {
        Exp += exp;
        MissionLevelTemplate row = MissionLevelTemplate.Tem(1000 + Level);
        while (row != null && Exp >= row.max_level)
        {
            Exp -= row.max_level;
            Level++;
            CoinManager.instance.AddCoin(new BigDecimal(row.levelreward.ToString()), false);
            EventMgr.Notify<int>((int)GlobalEnum.GameEvent.LevelUp, Level);
            Common.PlaySoundEffect("Common:sound_level");
            row = MissionLevelTemplate.Tem(1000 + Level);
        }
    }

    /// <summary>
    /// The cap of the main lines' levels in the current mission.
    /// </summary>
    public int GetMain_lv_max()
    {
        return MissionTemplate.Tem(CurMissionId).level_max;
    }

    public bool IsToday(DateTime date)
    {
        return date.Date == DateTime.Now.Date;
    }

    /// <summary>
    /// True when the task key was sent before; otherwise records it and gives false.
    /// </summary>
    public bool IsSentedTaskKeys(string key)
    {
        if (SentTaskKeys.Contains(key))
        {
            return true;
        }
        SentTaskKeys.Add(key);
        return false;
    }
}
