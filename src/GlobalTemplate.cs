/*
 * Maps eighteen fixed setting names to single float values, filled into a static dictionary on the
 * first call to Dic, which Lis and Tem call before reading. Tem fetches one setting by exact name
 * and returns null when it is absent. Lis filters by whole colon-separated segments, and no name
 * here contains ":". So Lis returns one setting for a full name, none for a partial name, and all
 * of them when given no argument.
 */
using System.Collections.Generic;

public class GlobalTemplate
{
	public string key;
	/// <summary>
	/// Every stored value is a whole number below 2^24, the largest being 720000, so a float holds
	/// each one exactly and a cast to int loses nothing.
	/// </summary>
	public float goobal_num;	//goobal_num

	/// <summary>
	/// Lis("upgrade") returns an empty list. The prefix is "upgrade:", and "upgrade_consume:" does
	/// not start with it.
	/// </summary>
	public static List<GlobalTemplate> Lis(params object[] keys)
	{
		Dic();
		string str = string.Empty;
		foreach (var key in keys)
		{
			// Each key is followed by ":", so the prefix only lines up with whole names.
			str = str + key.ToString() + ":";
		}
		List<GlobalTemplate> list = new List<GlobalTemplate>();
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(str))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	/// <summary>
	/// Returns the live dictionary, so callers that edit it change what later Lis and Tem calls
	/// see.
	/// </summary>
	public static Dictionary<string, GlobalTemplate> Dic()
	{
		if (!msIsInit)
		{
			// The flag is set before filling, so later calls skip the Adds. Adding the same name
			// twice would throw.
			msIsInit = true;
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "lannes_lock_level";
				tmp.goobal_num = 5f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "extra_speed_lock_level";
				tmp.goobal_num = 10f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "extra_price_lock_level";
				tmp.goobal_num = 15f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "card_lock_level";
				tmp.goobal_num = 5f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "store_lock_level";
				tmp.goobal_num = 5f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "task_lock_level";
				tmp.goobal_num = 5f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "bar_lock_level";
				tmp.goobal_num = 3f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "lannes_time_max";
				tmp.goobal_num = 720000f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "investor_value";
				tmp.goobal_num = 60000f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "lannes_time_min";
				tmp.goobal_num = 10f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "welfare_lock_level";
				tmp.goobal_num = 5f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "Draw_once";
				tmp.goobal_num = 50f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "Draw_ten_times";
				tmp.goobal_num = 450f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "employ_consume";
				tmp.goobal_num = 80f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "employ_add_time";
				tmp.goobal_num = 30f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "upgrade_consume";
				tmp.goobal_num = 20f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "upgrade_add_time";
				tmp.goobal_num = 15f;
				msData.Add(tmp.key, tmp);
			}
			{
				GlobalTemplate tmp = new GlobalTemplate();
				tmp.key = "upgrade_max_level";
				tmp.goobal_num = 30f;
				msData.Add(tmp.key, tmp);
			}
		}
		return msData;
	}

	/// <summary>
	/// The default dictionary comparer is ordinal and case-sensitive, so Tem("draw_once") misses
	/// "Draw_once" and returns null, while Tem("bar_lock_level") returns the row holding 3. A
	/// non-string key such as Tem(5) becomes "5" and also misses.
	/// </summary>
	public static GlobalTemplate Tem(params object[] keys)
	{
		Dic();
		System.Text.StringBuilder str = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				str.Append(":").Append(keys[i].ToString());
			}
		}
		GlobalTemplate tmp;
		if (msData.TryGetValue(str.ToString(), out tmp))
		{
			return tmp;
		}
		return null;
	}

    /// <summary>
    /// The rows stored here are the instances that Tem and Lis hand out, so changing goobal_num on
    /// one changes it for every later reader.
    /// </summary>
    protected static Dictionary<string, GlobalTemplate> msData = new System.Collections.Generic.Dictionary<string, GlobalTemplate>();
    protected static bool msIsInit = false;
}
