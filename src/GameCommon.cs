using System.Collections.Generic;
using UnityEngine;

public static class GameCommon
{
    /// <summary>
    /// Seconds a paper or cola skill runs.
    /// </summary>
    private const float Skill_Time = 30f;

    /// <summary>
    /// Starts the skill: OnUseSkill now, OnUseSkillEnd once Skill_Time seconds have passed.
    /// </summary>
    public static void UseSkill(GlobalEnum.Skill skill)
    {
        EventMgr.Notify<int, float>((int)GlobalEnum.GameEvent.OnUseSkill, (int)skill, Skill_Time);
        Timer.DelayCallBack(Skill_Time, args =>
        {
            EventMgr.Notify<int>((int)GlobalEnum.GameEvent.OnUseSkillEnd, (int)skill);
        });
    }

    /// <summary>
    /// Splits a table's comma list, "1,2,3" into "1", "2", "3". An empty string gives an empty list.
    /// </summary>
    public static List<string> StringToList_comma(string value)
    {
        return new List<string>(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
    }
}

public static class GameObjectExtension
{
    /// <summary>
    /// SetActive only when the state changes.
    /// </summary>
    public static void SetActiveOptimize(this GameObject go, bool active)
    {
        if (go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }
}
