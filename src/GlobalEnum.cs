public class GlobalEnum
{
    public enum GameEvent
    {
        UpdateCoin = 1,
        AddCarrier,
        AddIncome,
        AddSpeed,
        LevelUp,
        MissionComplate,
        OnUseSkill,
        OnUseSkillEnd,
        OnCreateNewSkill,
        OnFlushTaskRed,
        OnFlushCardRed,
        OnFlushSignInRed,
        FlushWelfare,
        GuideNext,
    }

    public enum Skill
    {
        PaperHand = 2,
        ColaHand = 3,
    }
}

/// <summary>
/// Older names of some game events. Each is the same id as its GlobalEnum.GameEvent, so both names
/// meet the same listeners.
/// </summary>
public static class EventTypes
{
    public const int Guide = (int)GlobalEnum.GameEvent.GuideNext;
    public const int FlushCardRed = (int)GlobalEnum.GameEvent.OnFlushCardRed;
    public const int Task = (int)GlobalEnum.GameEvent.OnFlushTaskRed;
}

public static class UIEvent
{
    public const int OnOpenMission = 1001;
}

public enum ItemSource
{
    Card1 = 1,
}

public enum ERewardVideoType
{
    GetAdsRewardInOffline,
    GetAdsRewardInWelfare,
    GetAdsRewardInSkillMoney,
    GetAdsRewardInSkillPaper,
    GetAdsRewardInSkillCola,
}
