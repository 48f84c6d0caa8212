using UnityEngine;

/// <summary>
/// Plays the SoundTemplate rows: a sound effect when sound is on, the background music when music
/// is on.
/// </summary>
public static class Common
{
    private static AudioSource s_effectSource;
    private static AudioSource s_backgroundSource;

    /// <summary>
    /// The background asked for last, so music switched on again plays it.
    /// </summary>
    public static string BackgroundKey { get; private set; }

    public static void PlaySoundEffect(string soundKey)
    {
        if (!Voice.GetVoice())
        {
            return;
        }
        Play(s_effectSource ?? (s_effectSource = MakeSource("SoundEffect")), SoundTemplate.Tem(soundKey));
    }

    public static void PlayBackground(string soundKey)
    {
        BackgroundKey = soundKey;
        if (!Voice.GetMusic())
        {
            return;
        }
        Play(s_backgroundSource ?? (s_backgroundSource = MakeSource("BackgroundMusic")), SoundTemplate.Tem(soundKey));
    }

    public static void StopBackground()
    {
        if (s_backgroundSource != null && s_backgroundSource.isPlaying)
        {
            s_backgroundSource.Stop();
        }
    }

    private static void Play(AudioSource source, SoundTemplate sound)
    {
        source.clip = Resources.Load<AudioClip>("Sound/" + sound.Name);
        source.volume = sound.Volume;
        source.loop = sound.IsLoop;
        source.Play();
    }

    private static AudioSource MakeSource(string name)
    {
        GameObject go = new GameObject(name);
        Object.DontDestroyOnLoad(go);
        return go.AddComponent<AudioSource>();
    }
}

/// <summary>
/// The sound and music switches, kept in PlayerPrefs; both on until switched.
/// </summary>
public static class Voice
{
    public static bool GetVoice()
    {
        return PlayerPrefs.GetInt("Voice", 1) == 1;
    }

    public static void SetVoice(bool isOn)
    {
        PlayerPrefs.SetInt("Voice", isOn ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool GetMusic()
    {
        return PlayerPrefs.GetInt("Music", 1) == 1;
    }

    public static void SetMusic(bool isOn)
    {
        PlayerPrefs.SetInt("Music", isOn ? 1 : 0);
        PlayerPrefs.Save();
        if (!isOn)
        {
            Common.StopBackground();
        }
        else if (Common.BackgroundKey != null)
        {
            Common.PlayBackground(Common.BackgroundKey);
        }
    }
}

public static class UGUIAtlas
{
    public enum AtlasType
    {
        Card,
        Game,
    }

    public static Sprite GetSprite(AtlasType atlas, string spriteName)
    {
        return Resources.Load<Sprite>("Atlas/" + atlas + "/" + spriteName);
    }
}

/// <summary>
/// The A/B test group, drawn at random on the first ask and kept.
/// </summary>
public static class AbTest
{
    private const string GroupKey = "AbTestGroup";

    public static bool IsDifferentiation()
    {
        if (!PlayerPrefs.HasKey(GroupKey))
        {
            PlayerPrefs.SetInt(GroupKey, Random.Range(0, 2));
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetInt(GroupKey) == 1;
    }
}
