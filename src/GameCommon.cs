using System.Collections.Generic;
using UnityEngine;

public static class GameCommon
{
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
