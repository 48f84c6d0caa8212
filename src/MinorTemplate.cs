/*
 * Holds a fixed, code-built table of 21 rows keyed "0" to "20", each with classify, rate, three
 * extra_* integers and five *_godlen values. The first call to Dic fills the static dictionary
 * once, and Lis and Tem call Dic before they read it. Tem joins its arguments with ":" and returns
 * one row or null. Lis returns all rows whose keys start with the given segments. Returned rows
 * are shared, so changes to them persist across lookups.
 */
using System.Collections.Generic;

public class MinorTemplate
{
	// 字段
	protected static Dictionary<string, MinorTemplate> msData = new Dictionary<string, MinorTemplate>();
	/// <summary>
	/// Set to true once Dic has started filling msData; from then on Dic only returns the existing
	/// dictionary.
	/// </summary>
	protected static bool msIsInit = false;

	// 属性
	public string key;                    // 唯一值编号
	public int classify;                     // 类别属性
	public float rate;                     // 转化
	public int extra_price;                     // 额外价格
	public int extra_speed;                     // 额外时间
	public int extra_price_rise;                     // 额外价格增幅
	public float classify_godlen;                     // 类别属性基础_godlen
	public float rate_godlen;                     // 转化基础_godlen
	public float extra_price_godlen;                     // 额外价格基础_godlen
	public float extra_speed_godlen;                     // 额外时间基础_godlen
	public float extra_price_rise_godlen;                     // 额外价格增幅基础_godlen

	// 方法

	/// <summary>
	/// 根据条件过滤模板表
	/// 查询功能只能支持***_***等
	/// </summary>
	public static List<MinorTemplate> Lis(params object[] keys)
	{
		// 判断字典是否已创建
		Dic();

		// Arguments become "arg:" pieces in order, so Lis(2) builds "2:"; no arguments leave
		// strKey empty, and a null argument throws NullReferenceException.
		string strKey = string.Empty;
		foreach (var item in keys)
		{
			strKey += item.ToString() + ":";
		}

		List<MinorTemplate> list = new List<MinorTemplate>();
		foreach (var item in msData)
		{
			// Appending ":" to the stored key matches whole segments only: Lis(1) returns row "1"
			// but not rows "10" to "19", whose keys become "10:" to "19:". No stored key contains
			// ":", so two or more arguments match nothing.
			if ((item.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		// Order follows dictionary enumeration; an empty list is returned when nothing matches.
		return list;
	}

	/// <summary>
	/// 创建字典
	/// </summary>
	public static Dictionary<string, MinorTemplate> Dic()
	{
		if (msIsInit == true) return msData;

		// The flag is set before rows are added, so a call into Dic while the fill is running gets
		// the partly filled dictionary.
		msIsInit = true;
		// 增加每一新行数据
		MinorTemplate ad = new MinorTemplate();
		// This table starts at key "0", so Tem(0) returns the first row. Dictionary.Add throws on
		// a repeated key, so every key string must be unique.
		ad.key = "0";
		// In each row, classify equals key + 4, extra_price and extra_speed both equal key × 50,
		// and extra_price_rise equals key × 500; for row 3 these give 7, 150, 150 and 1500.
		ad.classify = 4;
		ad.rate = 0.24f;
		ad.extra_price = 0;
		ad.extra_speed = 0;
		ad.extra_price_rise = 0;
		ad.classify_godlen = 500f;
		ad.rate_godlen = 1000f;
		ad.extra_price_godlen = 2000f;
		ad.extra_speed_godlen = 5000f;
		// In every row, extra_price_rise_godlen is ten times extra_speed_godlen, for example 50000
		// and 5000 here, and 264600 and 26460 in row 4.
		ad.extra_price_rise_godlen = 50000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "1";
		ad.classify = 5;
		ad.rate = 0.27f;
		ad.extra_price = 50;
		ad.extra_speed = 50;
		ad.extra_price_rise = 500;
		ad.classify_godlen = 1500f;
		ad.rate_godlen = 1800f;
		ad.extra_price_godlen = 3600f;
		ad.extra_speed_godlen = 9000f;
		ad.extra_price_rise_godlen = 90000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "2";
		ad.classify = 6;
		ad.rate = 0.3f;
		ad.extra_price = 100;
		ad.extra_speed = 100;
		ad.extra_price_rise = 1000;
		ad.classify_godlen = 2700f;
		ad.rate_godlen = 2700f;
		ad.extra_price_godlen = 5400f;
		ad.extra_speed_godlen = 13500f;
		ad.extra_price_rise_godlen = 135000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "3";
		ad.classify = 7;
		ad.rate = 0.34f;
		ad.extra_price = 150;
		ad.extra_speed = 150;
		ad.extra_price_rise = 1500;
		ad.classify_godlen = 4050f;
		ad.rate_godlen = 3780f;
		ad.extra_price_godlen = 7560f;
		ad.extra_speed_godlen = 18900f;
		ad.extra_price_rise_godlen = 189000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "4";
		ad.classify = 8;
		ad.rate = 0.38f;
		ad.extra_price = 200;
		ad.extra_speed = 200;
		ad.extra_price_rise = 2000;
		ad.classify_godlen = 5670f;
		ad.rate_godlen = 5292f;
		ad.extra_price_godlen = 10580f;
		ad.extra_speed_godlen = 26460f;
		ad.extra_price_rise_godlen = 264600f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "5";
		ad.classify = 9;
		ad.rate = 0.42f;
		ad.extra_price = 250;
		ad.extra_speed = 250;
		ad.extra_price_rise = 2500;
		ad.classify_godlen = 7938f;
		ad.rate_godlen = 7400f;
		ad.extra_price_godlen = 14810f;
		ad.extra_speed_godlen = 37040f;
		ad.extra_price_rise_godlen = 370400f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "6";
		ad.classify = 10;
		ad.rate = 0.47f;
		ad.extra_price = 300;
		ad.extra_speed = 300;
		ad.extra_price_rise = 3000;
		ad.classify_godlen = 11000f;
		ad.rate_godlen = 10360f;
		ad.extra_price_godlen = 20730f;
		ad.extra_speed_godlen = 51860f;
		ad.extra_price_rise_godlen = 518600f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "7";
		ad.classify = 11;
		ad.rate = 0.53f;
		ad.extra_price = 350;
		ad.extra_speed = 350;
		ad.extra_price_rise = 3500;
		ad.classify_godlen = 15400f;
		ad.rate_godlen = 14500f;
		ad.extra_price_godlen = 29020f;
		ad.extra_speed_godlen = 72600f;
		ad.extra_price_rise_godlen = 726000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "8";
		ad.classify = 12;
		ad.rate = 0.6f;
		ad.extra_price = 400;
		ad.extra_speed = 400;
		ad.extra_price_rise = 4000;
		ad.classify_godlen = 21560f;
		ad.rate_godlen = 20300f;
		ad.extra_price_godlen = 40630f;
		ad.extra_speed_godlen = 101600f;
		ad.extra_price_rise_godlen = 1016000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "9";
		ad.classify = 13;
		ad.rate = 0.67f;
		ad.extra_price = 450;
		ad.extra_speed = 450;
		ad.extra_price_rise = 4500;
		ad.classify_godlen = 30180f;
		ad.rate_godlen = 28420f;
		ad.extra_price_godlen = 56880f;
		ad.extra_speed_godlen = 142200f;
		ad.extra_price_rise_godlen = 1422000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "10";
		ad.classify = 14;
		ad.rate = 0.75f;
		ad.extra_price = 500;
		ad.extra_speed = 500;
		ad.extra_price_rise = 5000;
		ad.classify_godlen = 42250f;
		ad.rate_godlen = 39790f;
		ad.extra_price_godlen = 79630f;
		ad.extra_speed_godlen = 199100f;
		ad.extra_price_rise_godlen = 1991000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "11";
		ad.classify = 15;
		ad.rate = 0.83f;
		ad.extra_price = 550;
		ad.extra_speed = 550;
		ad.extra_price_rise = 5500;
		ad.classify_godlen = 59150f;
		ad.rate_godlen = 55710f;
		ad.extra_price_godlen = 111500f;
		ad.extra_speed_godlen = 278700f;
		ad.extra_price_rise_godlen = 2787000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "12";
		ad.classify = 16;
		ad.rate = 0.92f;
		ad.extra_price = 600;
		ad.extra_speed = 600;
		ad.extra_price_rise = 6000;
		ad.classify_godlen = 82810f;
		ad.rate_godlen = 77990f;
		ad.extra_price_godlen = 156100f;
		ad.extra_speed_godlen = 390200f;
		ad.extra_price_rise_godlen = 3902000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "13";
		ad.classify = 17;
		ad.rate = 1.02f;
		ad.extra_price = 650;
		ad.extra_speed = 650;
		ad.extra_price_rise = 6500;
		ad.classify_godlen = 115900f;
		ad.rate_godlen = 109200f;
		ad.extra_price_godlen = 218500f;
		ad.extra_speed_godlen = 546300f;
		ad.extra_price_rise_godlen = 5463000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "14";
		ad.classify = 18;
		ad.rate = 1.12f;
		ad.extra_price = 700;
		ad.extra_speed = 700;
		ad.extra_price_rise = 7000;
		ad.classify_godlen = 162300f;
		ad.rate_godlen = 152900f;
		ad.extra_price_godlen = 305900f;
		ad.extra_speed_godlen = 764800f;
		ad.extra_price_rise_godlen = 7648000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "15";
		ad.classify = 19;
		ad.rate = 1.24f;
		ad.extra_price = 750;
		ad.extra_speed = 750;
		ad.extra_price_rise = 7500;
		ad.classify_godlen = 227200f;
		ad.rate_godlen = 214100f;
		ad.extra_price_godlen = 428300f;
		ad.extra_speed_godlen = 1071000f;
		ad.extra_price_rise_godlen = 10710000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "16";
		ad.classify = 20;
		ad.rate = 1.37f;
		ad.extra_price = 800;
		ad.extra_speed = 800;
		ad.extra_price_rise = 8000;
		ad.classify_godlen = 318100f;
		ad.rate_godlen = 299700f;
		ad.extra_price_godlen = 599600f;
		ad.extra_speed_godlen = 1499000f;
		ad.extra_price_rise_godlen = 14990000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "17";
		ad.classify = 21;
		ad.rate = 1.52f;
		ad.extra_price = 850;
		ad.extra_speed = 850;
		ad.extra_price_rise = 8500;
		ad.classify_godlen = 445300f;
		ad.rate_godlen = 419600f;
		ad.extra_price_godlen = 839400f;
		ad.extra_speed_godlen = 2099000f;
		ad.extra_price_rise_godlen = 20990000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "18";
		ad.classify = 22;
		ad.rate = 1.67f;
		ad.extra_price = 900;
		ad.extra_speed = 900;
		ad.extra_price_rise = 9000;
		ad.classify_godlen = 623400f;
		ad.rate_godlen = 587400f;
		ad.extra_price_godlen = 1175000f;
		ad.extra_speed_godlen = 2939000f;
		ad.extra_price_rise_godlen = 29390000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "19";
		ad.classify = 23;
		ad.rate = 1.85f;
		ad.extra_price = 950;
		ad.extra_speed = 950;
		ad.extra_price_rise = 9500;
		ad.classify_godlen = 872800f;
		ad.rate_godlen = 822400f;
		ad.extra_price_godlen = 1645000f;
		ad.extra_speed_godlen = 4115000f;
		ad.extra_price_rise_godlen = 41150000f;
		msData.Add(ad.key, ad);
		ad = new MinorTemplate();
		ad.key = "20";
		ad.classify = 24;
		ad.rate = 2f;
		ad.extra_price = 1000;
		ad.extra_speed = 1000;
		ad.extra_price_rise = 10000;
		// Row 20 is the only row whose five *_godlen values are all zero.
		ad.classify_godlen = 0f;
		ad.rate_godlen = 0f;
		ad.extra_price_godlen = 0f;
		ad.extra_speed_godlen = 0f;
		ad.extra_price_rise_godlen = 0f;
		msData.Add(ad.key, ad);

		// This is the live static dictionary, so edits made through it are seen by later Lis and
		// Tem calls.
		return msData;
	}

	/// <summary>
	/// 根据Key Values到字典中取据
	/// </summary>
	public static MinorTemplate Tem(params object[] keys)
	{
		// 判断字典是否已创建
		Dic();

		// Tem needs at least one argument; with none, keys[0] throws IndexOutOfRangeException.
		System.Text.StringBuilder build = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				// Segments are joined with ":" and, unlike Lis, with no trailing separator, so
				// Tem(4) looks up exactly "4".
				build.Append(":").Append(keys[i].ToString());
			}
		}

		MinorTemplate data;
		// The lookup compares strings exactly: Tem(7) finds row "7", while Tem("07") finds nothing
		// and returns null.
		if (msData.TryGetValue(build.ToString(), out data))
		{
			return data;
		}
		return null;
	}
}
