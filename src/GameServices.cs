using System;
using System.IO;
using RenveVanDataAnalysis;
using UnityEngine;
using UnityEngine.UI;

public static class MagicTavernHelper
{
    public static void Track(string eventName, params object[] args)
    {
        RenveVanHelper.Track(eventName, args);
    }
}

public static class AdsManager
{
    /// <summary>
    /// Shows a rewarded video; a watched one counts toward Condition_rewardAd_num before the callback.
    /// </summary>
    public static void ShowRewardAds(ERewardVideoType type, Action<bool> callBack)
    {
        Ads.RewardVideoNetwork.Show(type.ToString(), isWatched =>
        {
            if (isWatched)
            {
                UserDataManager.instance.Condition_rewardAd_num++;
            }
            callBack(isWatched);
        });
    }
}

/// <summary>
/// The guide mask's hole over the Target. Drawing it is the renderer's work, and the host has none,
/// so Play does nothing here.
/// </summary>
public class RectGuideCtrl : MonoBehaviour
{
    public Image Target;

    public void Play()
    {
    }
}

/// <summary>
/// Screen captures: a capture of the set size from the middle of the screen, saved as PNG in the
/// temporary folder and loaded back.
/// </summary>
public static class WJUtils
{
    private static bool s_isFullScreen = true;
    private static Vector2 s_size;

    public static void SetCaptureScreenParm(bool isFullScreen, Vector2 size)
    {
        s_isFullScreen = isFullScreen;
        s_size = size;
    }

    public static Texture2D CaptureScreen(bool isAlpha)
    {
        int width = s_isFullScreen ? Screen.width : (int)s_size.x;
        int height = s_isFullScreen ? Screen.height : (int)s_size.y;
        Texture2D texture = new Texture2D(width, height, isAlpha ? TextureFormat.RGBA32 : TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height), 0, 0);
        texture.Apply();
        return texture;
    }

    public static string SaveTextureToTemporaryFolderPath(Texture2D texture)
    {
        string path = Path.Combine(Application.temporaryCachePath, "capture_" + DateTime.Now.Ticks + ".png");
        File.WriteAllBytes(path, texture.EncodeToPNG());
        return path;
    }

    public static Texture2D CaptureScreenFromFile(string path)
    {
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(File.ReadAllBytes(path));
        return texture;
    }
}
