/*
 * Holds a fixed table of nineteen rows with string keys, filled into a static dictionary on the
 * first call to Dic, which Lis and Tem both call before reading. Rows "1" to "5" carry only a
 * model name, with zeros, empty strings and the text "null" in the other fields. Rows "1001" to
 * "1004" and "101" to "110" carry a name number, chip counts and comma-separated per-step lists.
 * Tem returns one row by exact key, and Lis returns every row whose key begins with the given
 * colon-joined segments. Both return the shared instances stored in the dictionary.
 */
using System.Collections.Generic;

public class FluidTemplate
{
	public string key;
	/// <summary>
	/// An int, not text. It is 0 for rows "1" to "5" and a distinct number for the others: key
	/// "103" holds 5003 and key "1002" holds 5012.
	/// </summary>
	public int name;	//name
	/// <summary>
	/// Rows "1" to "5" store the four-letter text "null", not a null reference, so a null check on
	/// this field does not catch them.
	/// </summary>
	public string img_name;	//img_name
	public string model_name;	//model_name
	public int chip_num;	//chip_num
	/// <summary>
	/// A comma-separated string that this class never parses. It is empty for rows "1" to "5",
	/// holds 13 ones for rows "1001" and "1002", and holds 21 ones for the other rows, so code that
	/// splits it meets the empty case.
	/// </summary>
	public string chip_levelup_need_num;	//chip_levelup_need_num
	/// <summary>
	/// Every row stores 0 here and 10 in level_max.
	/// </summary>
	public int level_initial;	//level_initial
	public int level_max;	//level_max
	/// <summary>
	/// 0 for rows "1" to "5". Across "101" to "110" it alternates, with 1 on odd keys and 2 on even
	/// keys. Rows "1001" to "1004" hold 3, 4, 5 and 6.
	/// </summary>
	public int effect_type;	//effect_type
	/// <summary>
	/// In each row this holds as many comma-separated numbers as chip_levelup_need_num. For row
	/// "101", the value at zero-based position n is 500 × n, so position 4 reads 2000 and the last
	/// of the 21 reads 10000.
	/// </summary>
	public string effect_value;	//effect_value

	/// <summary>
	/// Lis(1) builds the prefix "1:". Stored key "101" is tested as "101:", which does not start
	/// with "1:", so only row "1" comes back. Lis() with no keys returns all rows, in the
	/// dictionary's enumeration order. A null key throws at ToString.
	/// </summary>
	public static List<FluidTemplate> Lis(params object[] keys)
	{
		Dic();
		string str = string.Empty;
		foreach (var key in keys)
		{
			// Every key, the last one included, is followed by ":", and that is what stops one
			// segment from matching a longer one.
			str = str + key.ToString() + ":";
		}
		List<FluidTemplate> list = new List<FluidTemplate>();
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
	/// Returns the live dictionary itself, so entries a caller adds or removes are seen by later
	/// Lis and Tem calls.
	/// </summary>
	public static Dictionary<string, FluidTemplate> Dic()
	{
		if (!msIsInit)
		{
			// The flag is set before the Adds, so a repeat call returns at once. Running the Adds
			// twice would throw on the first duplicate key.
			msIsInit = true;
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "1";
				tmp.name = 0;
				tmp.img_name = "null";
				tmp.model_name = "Idle_Customer_Male01";
				tmp.chip_num = 0;
				tmp.chip_levelup_need_num = string.Empty;
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 0;
				tmp.effect_value = string.Empty;
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "2";
				tmp.name = 0;
				tmp.img_name = "null";
				tmp.model_name = "Idle_Customer_Female01";
				tmp.chip_num = 0;
				tmp.chip_levelup_need_num = string.Empty;
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 0;
				tmp.effect_value = string.Empty;
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "3";
				tmp.name = 0;
				tmp.img_name = "null";
				tmp.model_name = "Idle_Customer_Male02";
				tmp.chip_num = 0;
				tmp.chip_levelup_need_num = string.Empty;
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 0;
				tmp.effect_value = string.Empty;
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "4";
				tmp.name = 0;
				tmp.img_name = "null";
				tmp.model_name = "Idle_Customer_Female02";
				tmp.chip_num = 0;
				tmp.chip_levelup_need_num = string.Empty;
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 0;
				tmp.effect_value = string.Empty;
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "5";
				tmp.name = 0;
				tmp.img_name = "null";
				tmp.model_name = "Idle_Customer_Male03";
				tmp.chip_num = 0;
				tmp.chip_levelup_need_num = string.Empty;
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 0;
				tmp.effect_value = string.Empty;
				msData.Add(tmp.key, tmp);
			}
			{
				// From here the rows carry real values. Rows "1001" and "1002" share a 13-step
				// list that starts at 60000 and rises by 5000 to 120000. They differ only in name,
				// image, model and effect_type.
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "1001";
				tmp.name = 5011;
				tmp.img_name = "img_doll_rabbit";
				tmp.model_name = "idle_doll_rabbit";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 3;
				tmp.effect_value = "60000,65000,70000,75000,80000,85000,90000,95000,100000,105000,110000,115000,120000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "1002";
				tmp.name = 5012;
				tmp.img_name = "img_doll_chicken";
				tmp.model_name = "idle_doll_chicken";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 4;
				tmp.effect_value = "60000,65000,70000,75000,80000,85000,90000,95000,100000,105000,110000,115000,120000";
				msData.Add(tmp.key, tmp);
			}
			{
				// Rows "1003" and "1004" use 21 steps from 0, rising by 200 each, so the last
				// value is 20 × 200 = 4000.
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "1003";
				tmp.name = 5013;
				tmp.img_name = "img_doll_cat";
				tmp.model_name = "idle_doll_cat";
				tmp.chip_num = 5;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 5;
				tmp.effect_value = "0,200,400,600,800,1000,1200,1400,1600,1800,2000,2200,2400,2600,2800,3000,3200,3400,3600,3800,4000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "1004";
				tmp.name = 5014;
				tmp.img_name = "img_doll_bear";
				tmp.model_name = "idle_doll_bear";
				tmp.chip_num = 5;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 6;
				tmp.effect_value = "0,200,400,600,800,1000,1200,1400,1600,1800,2000,2200,2400,2600,2800,3000,3200,3400,3600,3800,4000";
				msData.Add(tmp.key, tmp);
			}
			{
				// Keys "101" to "110" come in pairs that share an effect_value list. The step
				// grows by 500 with each pair, from 500 for "101"/"102" to 2500 for "109"/"110",
				// whose last value is 20 × 2500 = 50000.
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "101";
				tmp.name = 5001;
				tmp.img_name = "img_Customer_Strawberry";
				tmp.model_name = "Idle_Customer_Strawberry";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 1;
				tmp.effect_value = "0,500,1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "102";
				tmp.name = 5002;
				tmp.img_name = "img_Customer_Potato";
				tmp.model_name = "Idle_Customer_Potato";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 2;
				tmp.effect_value = "0,500,1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "103";
				tmp.name = 5003;
				tmp.img_name = "img_Customer_Grape";
				tmp.model_name = "Idle_Customer_Grape";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 1;
				tmp.effect_value = "0,1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,11000,12000,13000,14000,15000,16000,17000,18000,19000,20000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "104";
				tmp.name = 5004;
				tmp.img_name = "img_Customer_Radish";
				tmp.model_name = "Idle_Customer_Radish";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 2;
				tmp.effect_value = "0,1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,11000,12000,13000,14000,15000,16000,17000,18000,19000,20000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "105";
				tmp.name = 5005;
				tmp.img_name = "img_Customer_Peach";
				tmp.model_name = "Idle_Customer_Peach";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 1;
				tmp.effect_value = "0,1500,3000,4500,6000,7500,9000,10500,12000,13500,15000,16500,18000,19500,21000,22500,24000,25500,27000,28500,30000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "106";
				tmp.name = 5006;
				tmp.img_name = "img_Customer_Pumpkin";
				tmp.model_name = "Idle_Customer_Pumpkin";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 2;
				tmp.effect_value = "0,1500,3000,4500,6000,7500,9000,10500,12000,13500,15000,16500,18000,19500,21000,22500,24000,25500,27000,28500,30000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "107";
				tmp.name = 5007;
				tmp.img_name = "img_Customer_Cabbage";
				tmp.model_name = "Idle_Customer_Cabbage";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 1;
				tmp.effect_value = "0,2000,4000,6000,8000,10000,12000,14000,16000,18000,20000,22000,24000,26000,28000,30000,32000,34000,36000,38000,40000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "108";
				tmp.name = 5008;
				tmp.img_name = "img_Customer_lemon";
				tmp.model_name = "Idle_Customer_lemon";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 2;
				tmp.effect_value = "0,2000,4000,6000,8000,10000,12000,14000,16000,18000,20000,22000,24000,26000,28000,30000,32000,34000,36000,38000,40000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "109";
				tmp.name = 5009;
				tmp.img_name = "img_Customer_Cauliflower";
				tmp.model_name = "Idle_Customer_Cauliflower";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 1;
				tmp.effect_value = "0,2500,5000,7500,10000,12500,15000,17500,20000,22500,25000,27500,30000,32500,35000,37500,40000,42500,45000,47500,50000";
				msData.Add(tmp.key, tmp);
			}
			{
				FluidTemplate tmp = new FluidTemplate();
				tmp.key = "110";
				tmp.name = 5010;
				tmp.img_name = "img_Customer_Watermelon";
				tmp.model_name = "Idle_Customer_Watermelon";
				tmp.chip_num = 4;
				tmp.chip_levelup_need_num = "1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1";
				tmp.level_initial = 0;
				tmp.level_max = 10;
				tmp.effect_type = 2;
				tmp.effect_value = "0,2500,5000,7500,10000,12500,15000,17500,20000,22500,25000,27500,30000,32500,35000,37500,40000,42500,45000,47500,50000";
				msData.Add(tmp.key, tmp);
			}
		}
		return msData;
	}

	/// <summary>
	/// Joins the keys with ":" and looks up that exact string, returning null when it is not found.
	/// Tem(1003) looks up "1003", while Tem(10, 3) looks up "10:3", which no row has. A call with
	/// no keys fails on keys[0] before any lookup.
	/// </summary>
	public static FluidTemplate Tem(params object[] keys)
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
		FluidTemplate tmp;
		if (msData.TryGetValue(str.ToString(), out tmp))
		{
			return tmp;
		}
		return null;
	}

    /// <summary>
    /// Shared by every caller. Tem and Lis return these same objects, so changing a field on a
    /// returned row changes it for every later reader.
    /// </summary>
    protected static Dictionary<string, FluidTemplate> msData = new System.Collections.Generic.Dictionary<string, FluidTemplate>();
    protected static bool msIsInit = false;
}
