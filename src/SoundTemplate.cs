/*
 * Holds a static table of sound rows, built once on first use and kept in one shared dictionary
 * keyed by strings of the form group:name. Dic fills and returns that dictionary, and Lis and Tem
 * call Dic first, so any of them can be used first. Because the keys already contain a colon, the
 * colon-joining in Tem and Lis lines up with the groups. Tem("BGM", "music_game") finds the first
 * row, and Lis("Common") returns the seven rows whose key starts with "Common:".
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SoundTemplate
{
    // static data
    protected static Dictionary<String, SoundTemplate> msData = new Dictionary<String, SoundTemplate>();
    protected static bool msIsInit = false;

    public String key;
    /// <summary>
    /// Holds a key from this same table, not a file name. The Common:sound_golden row names its own
    /// key here, and every other row holds string.Empty.
    /// </summary>
    public String MutexSoundID;
    public String MutexAndStopSoundID;
    public float MutexGapTime;
    /// <summary>
    /// Kept separate from the key and not always its last segment. Key BGM:music_game has Name
    /// "bg", and Common:sound_eggmachine_get has Name "sound_eggmachine01", so code that needs this
    /// text must read Name rather than derive it from the key.
    /// </summary>
    public String Name;
    public float Delay;
    public bool IsLoop;
    public float Volume;
    public static List<SoundTemplate> Lis(params System.Object[] keys)
    {
        Dic();
        String key = String.Empty;
        foreach (var item in keys)
        {
            key += item.ToString() + ":";
        }

        List<SoundTemplate> result = new List<SoundTemplate>();
        foreach (var item in msData)
        {
            // A colon is added to each key before the test, so Lis("Common", "sound_button")
            // matches only that one row and Lis("Comm") matches nothing.
            if ((item.Key + ":").StartsWith(key))
            {
                result.Add(item.Value);
            }
        }
        return result;
    }
    public static Dictionary<String, SoundTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            SoundTemplate item;
            item = new SoundTemplate();
            item.key = "BGM:music_game";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "bg";
            item.Delay = 0f;
            // The only row with IsLoop set. Every row uses Volume 1, Delay 0 and MutexGapTime 0.
            item.IsLoop = true;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_golden";
            item.MutexSoundID = "Common:sound_golden";
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_golden";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_diamonds";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_diamonds";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_eggmachine";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_eggmachine";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_eggmachine_get";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_eggmachine01";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_button";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_button";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_cultivate";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_cultivate";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

            item = new SoundTemplate();
            item.key = "Common:sound_level";
            item.MutexSoundID = string.Empty;
            item.MutexAndStopSoundID = string.Empty;
            item.MutexGapTime = 0f;
            item.Name = "sound_level";
            item.Delay = 0f;
            item.IsLoop = false;
            item.Volume = 1f;
            msData.Add(item.key, item);

        }
        return msData;
    }
    public static SoundTemplate Tem(params System.Object[] keys)
    {
        Dic();
        // Tem("Common:sound_golden") and Tem("Common", "sound_golden") build the same key and
        // return the same row. Tem("Common") alone finds nothing, because no key is just the group
        // name, and returns null.
        StringBuilder keyBuilder = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                keyBuilder.Append(":").Append(keys[i].ToString());
            }
        }
        String key = keyBuilder.ToString();
        SoundTemplate item;
        if (msData.TryGetValue(key, out item))
        {
            return item;
        }
        return null;
    }
}
