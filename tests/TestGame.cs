using System;
using System.IO;
using System.Reflection;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game keeps its state in statics: each test starts clean from here, in a new save folder.
/// </summary>
public static class TestGame
{
    public const float Frame = 0.1f;

    /// <summary>
    /// Forgets every object, panel, timer, listener and singleton, and points the save folder at a
    /// new empty one. Returns that folder.
    /// </summary>
    public static string Reset()
    {
        EngineLoop.Reset();
        ((System.Collections.IDictionary)typeof(EventMgr).GetField("s_events", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        foreach (Type type in typeof(GameGate).Assembly.GetTypes())
        {
            Type baseType = type.BaseType;
            if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(BaseSingleton<>))
            {
                baseType.GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
        LocalizationManager.OnLocalize = null;
        Debug.isDebugBuild = false;
        string folder = Path.Combine(Path.GetTempPath(), "tavern-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
        return folder;
    }

    /// <summary>
    /// Starts the game as the engine does: the GameGate object, then one frame.
    /// </summary>
    public static void Start()
    {
        new GameObject("GameGate").AddComponent<GameGate>();
        EngineLoop.Step(Frame);
    }

    /// <summary>
    /// Runs frames of 0.1 s for the given seconds.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            EngineLoop.Step(Frame);
        }
    }

    /// <summary>
    /// Clicks as a player: the button must be shown. Destroys due this frame are run.
    /// </summary>
    public static void Click(Button button)
    {
        Assert.True(button.gameObject.activeInHierarchy, button.name + " is not shown");
        button.onClick.Invoke();
        EngineLoop.FlushDestroys();
    }

    /// <summary>
    /// Fixes the A/B test group before anything draws it.
    /// </summary>
    public static void SetAbGroup(bool isDifferentiation)
    {
        PlayerPrefs.SetInt("AbTestGroup", isDifferentiation ? 1 : 0);
    }
}
