/*
 * Holds seven fixed rows, keyed "1" to "7", each pairing ItemId 3 with an ItemNum that rises by 10
 * from 10 to 70. Dic fills a static dictionary on its first call, and Lis and Tem call Dic before
 * reading, so the three can be called in any order.
 */
using System.Collections.Generic;

public class DailyTemplate
{
	public string key;
	public int ItemId;	//ItemId
	public int ItemNum;	//ItemNums

	/// <summary>
	/// Matches whole colon-separated segments. The keys become a prefix ending in ":", and each
	/// stored key gets ":" appended before the test, so Lis(1) yields only row "1". With no keys,
	/// every row matches.
	/// </summary>
	public static List<DailyTemplate> Lis(params object[] keys)
	{
		Dic();
		string str = string.Empty;
		foreach (var key in keys)
		{
			str = str + key.ToString() + ":";
		}
		List<DailyTemplate> list = new List<DailyTemplate>();
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(str))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, DailyTemplate> Dic()
	{
		if (!msIsInit)
		{
			// The flag is set before filling, so later calls skip this block. Filling a second
			// time would throw, because Dictionary.Add rejects a key that already exists.
			msIsInit = true;
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "1";
				tmp.ItemId = 3;
				tmp.ItemNum = 10;
				msData.Add(tmp.key, tmp);
			}
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "2";
				tmp.ItemId = 3;
				tmp.ItemNum = 20;
				msData.Add(tmp.key, tmp);
			}
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "3";
				tmp.ItemId = 3;
				tmp.ItemNum = 30;
				msData.Add(tmp.key, tmp);
			}
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "4";
				tmp.ItemId = 3;
				tmp.ItemNum = 40;
				msData.Add(tmp.key, tmp);
			}
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "5";
				tmp.ItemId = 3;
				tmp.ItemNum = 50;
				msData.Add(tmp.key, tmp);
			}
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "6";
				tmp.ItemId = 3;
				tmp.ItemNum = 60;
				msData.Add(tmp.key, tmp);
			}
			{
				DailyTemplate tmp = new DailyTemplate();
				tmp.key = "7";
				tmp.ItemId = 3;
				tmp.ItemNum = 70;
				msData.Add(tmp.key, tmp);
			}
		}
		return msData;
	}

	public static DailyTemplate Tem(params object[] keys)
	{
		Dic();
		// Tem(4) looks up "4" and returns ItemNum 40. An empty key array throws here, and a key
		// that is not found returns null.
		System.Text.StringBuilder str = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				str.Append(":").Append(keys[i].ToString());
			}
		}
		DailyTemplate tmp;
		if (msData.TryGetValue(str.ToString(), out tmp))
		{
			return tmp;
		}
		return null;
	}

    protected static Dictionary<string, DailyTemplate> msData = new System.Collections.Generic.Dictionary<string, DailyTemplate>();
    protected static bool msIsInit = false;
}
