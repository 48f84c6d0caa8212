/*
 * Holds a fixed, code-built table of 54 rows keyed "1" to "54", each with a price, speed,
 * carriernum and three *_godlen values. Dic fills the static dictionary on its first call and
 * returns the same instance afterwards. Lis and Tem both call Dic first, so callers never need to
 * set up the table themselves. Tem joins its arguments with ":" into one exact key and returns the
 * row or null. Lis returns every row whose key begins with the given colon-separated segments.
 * Rows are shared static objects, so changing a returned row changes it for every later lookup.
 */
using System.Collections.Generic;

public class MainTemplate
{
	// 字段
	protected static Dictionary<string, MainTemplate> msData = new Dictionary<string, MainTemplate>();
	/// <summary>
	/// Guards the one-time fill in Dic; once true, Dic returns msData unchanged and never adds rows
	/// again.
	/// </summary>
	protected static bool msIsInit = false;

	// 属性
	public string key;                    // 唯一值编号
	/// <summary>
	/// In every row, carriernum equals the numeric value of key, and price rises with each row,
	/// from 20 at "1" to 897628 at "54".
	/// </summary>
	public int price;                     // 售价
	public float speed;                     // 载运时间
	public int carriernum;                     // 载运物量
	public float price_godlen;                     // 价格基础_godlen
	public float speed_godlen;                     // 时间基础_godlen
	public float carriernum_godlen;                     // 载货基础_godlen

	// 方法

	/// <summary>
	/// 根据条件过滤模板表
	/// 查询功能只能支持***_***等
	/// </summary>
	public static List<MainTemplate> Lis(params object[] keys)
	{
		// 判断字典是否已创建
		Dic();

		// Each argument is turned into text with ToString and followed by ":", so Lis(3) gives
		// "3:" and Lis("a", 2) gives "a:2:"; a null argument throws NullReferenceException here,
		// and no arguments leave strKey empty.
		string strKey = string.Empty;
		foreach (var item in keys)
		{
			strKey += item.ToString() + ":";
		}

		List<MainTemplate> list = new List<MainTemplate>();
		foreach (var item in msData)
		{
			// A ":" is added to the stored key before the prefix test so matches stop at segment
			// boundaries: with strKey "1:", key "1" becomes "1:" and matches, while "10" becomes
			// "10:" and does not. With an empty strKey every key matches, so Lis() returns all
			// rows. No stored key contains ":", so passing two or more arguments returns an empty
			// list.
			if ((item.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		// The list is in the dictionary's enumeration order and is empty, not null, when nothing
		// matches.
		return list;
	}

	/// <summary>
	/// 创建字典
	/// </summary>
	public static Dictionary<string, MainTemplate> Dic()
	{
		// Every Lis and Tem call comes through here, so after the first fill this is the only path
		// taken.
		if (msIsInit == true) return msData;

		// The flag is set before any row is added, so any call into Dic during the fill returns
		// msData as it stands at that moment.
		msIsInit = true;
		// 增加每一新行数据
		MainTemplate ad = new MainTemplate();
		// Each row is built on a fresh object and added under its key; Dictionary.Add throws
		// ArgumentException on a duplicate key, so each key string must stay unique.
		ad.key = "1";
		ad.price = 20;
		// speed holds 20 for rows 1 to 4, then drops in steps at every fifth row: 19.05 from row
		// 5, 18.14 from row 10, down to 12.28 from row 50 onward.
		ad.speed = 20f;
		ad.carriernum = 1;
		// speed_godlen and carriernum_godlen are roughly 0.4 and 0.6 times price_godlen, rounded
		// down; for row 4, 2223 × 0.4 = 889.2 gives 889 and 2223 × 0.6 = 1333.8 gives 1333.
		ad.price_godlen = 300f;
		ad.speed_godlen = 120f;
		ad.carriernum_godlen = 180f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "2";
		ad.price = 42;
		ad.speed = 20f;
		ad.carriernum = 2;
		ad.price_godlen = 600f;
		ad.speed_godlen = 240f;
		ad.carriernum_godlen = 360f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "3";
		ad.price = 67;
		ad.speed = 20f;
		ad.carriernum = 3;
		ad.price_godlen = 1170f;
		ad.speed_godlen = 468f;
		ad.carriernum_godlen = 702f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "4";
		ad.price = 93;
		ad.speed = 20f;
		ad.carriernum = 4;
		ad.price_godlen = 2223f;
		ad.speed_godlen = 889f;
		ad.carriernum_godlen = 1333f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "5";
		ad.price = 120;
		ad.speed = 19.05f;
		ad.carriernum = 5;
		ad.price_godlen = 4000f;
		ad.speed_godlen = 1600f;
		ad.carriernum_godlen = 2400f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "6";
		ad.price = 144;
		ad.speed = 19.05f;
		ad.carriernum = 6;
		ad.price_godlen = 6800f;
		ad.speed_godlen = 2720f;
		ad.carriernum_godlen = 4080f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "7";
		ad.price = 172;
		ad.speed = 19.05f;
		ad.carriernum = 7;
		ad.price_godlen = 10880f;
		ad.speed_godlen = 4352f;
		ad.carriernum_godlen = 6528f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "8";
		ad.price = 206;
		ad.speed = 19.05f;
		ad.carriernum = 8;
		ad.price_godlen = 16320f;
		ad.speed_godlen = 6528f;
		ad.carriernum_godlen = 9792f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "9";
		ad.price = 247;
		ad.speed = 19.05f;
		ad.carriernum = 9;
		ad.price_godlen = 22850f;
		ad.speed_godlen = 9140f;
		ad.carriernum_godlen = 13710f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "10";
		ad.price = 296;
		ad.speed = 18.14f;
		ad.carriernum = 10;
		ad.price_godlen = 29705f;
		ad.speed_godlen = 11882f;
		ad.carriernum_godlen = 17823f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "11";
		ad.price = 355;
		ad.speed = 18.14f;
		ad.carriernum = 11;
		ad.price_godlen = 38615f;
		ad.speed_godlen = 15446f;
		ad.carriernum_godlen = 23169f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "12";
		ad.price = 426;
		ad.speed = 18.14f;
		ad.carriernum = 12;
		ad.price_godlen = 50200f;
		ad.speed_godlen = 20080f;
		ad.carriernum_godlen = 30120f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "13";
		ad.price = 511;
		ad.speed = 18.14f;
		ad.carriernum = 13;
		ad.price_godlen = 65250f;
		ad.speed_godlen = 26100f;
		ad.carriernum_godlen = 39150f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "14";
		ad.price = 613;
		ad.speed = 18.14f;
		ad.carriernum = 14;
		ad.price_godlen = 84850f;
		ad.speed_godlen = 33940f;
		ad.carriernum_godlen = 50910f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "15";
		ad.price = 735;
		ad.speed = 17.28f;
		ad.carriernum = 15;
		ad.price_godlen = 108600f;
		ad.speed_godlen = 43440f;
		ad.carriernum_godlen = 65160f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "16";
		ad.price = 882;
		ad.speed = 17.28f;
		ad.carriernum = 16;
		ad.price_godlen = 139000f;
		ad.speed_godlen = 55600f;
		ad.carriernum_godlen = 83400f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "17";
		ad.price = 1058;
		ad.speed = 17.28f;
		ad.carriernum = 17;
		ad.price_godlen = 177900f;
		ad.speed_godlen = 71160f;
		ad.carriernum_godlen = 106740f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "18";
		ad.price = 1269;
		ad.speed = 17.28f;
		ad.carriernum = 18;
		ad.price_godlen = 227700f;
		ad.speed_godlen = 91080f;
		ad.carriernum_godlen = 136620f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "19";
		ad.price = 1522;
		ad.speed = 17.28f;
		ad.carriernum = 19;
		ad.price_godlen = 291450f;
		ad.speed_godlen = 116580f;
		ad.carriernum_godlen = 174870f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "20";
		ad.price = 1826;
		ad.speed = 16.45f;
		ad.carriernum = 20;
		ad.price_godlen = 373050f;
		ad.speed_godlen = 149220f;
		ad.carriernum_godlen = 223830f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "21";
		ad.price = 2191;
		ad.speed = 16.45f;
		ad.carriernum = 21;
		ad.price_godlen = 477500f;
		ad.speed_godlen = 191000f;
		ad.carriernum_godlen = 286500f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "22";
		ad.price = 2629;
		ad.speed = 16.45f;
		ad.carriernum = 22;
		ad.price_godlen = 611000f;
		ad.speed_godlen = 244400f;
		ad.carriernum_godlen = 366600f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "23";
		ad.price = 3154;
		ad.speed = 16.45f;
		ad.carriernum = 23;
		ad.price_godlen = 782000f;
		ad.speed_godlen = 312800f;
		ad.carriernum_godlen = 469200f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "24";
		ad.price = 3784;
		ad.speed = 16.45f;
		ad.carriernum = 24;
		ad.price_godlen = 1001000f;
		ad.speed_godlen = 400400f;
		ad.carriernum_godlen = 600600f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "25";
		ad.price = 4540;
		ad.speed = 15.67f;
		ad.carriernum = 25;
		ad.price_godlen = 1281500f;
		ad.speed_godlen = 512600f;
		ad.carriernum_godlen = 768900f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "26";
		ad.price = 5448;
		ad.speed = 15.67f;
		ad.carriernum = 26;
		ad.price_godlen = 1640500f;
		ad.speed_godlen = 656200f;
		ad.carriernum_godlen = 984300f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "27";
		ad.price = 6537;
		ad.speed = 15.67f;
		ad.carriernum = 27;
		ad.price_godlen = 2100000f;
		ad.speed_godlen = 840000f;
		ad.carriernum_godlen = 1260000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "28";
		ad.price = 7844;
		ad.speed = 15.67f;
		ad.carriernum = 28;
		ad.price_godlen = 2688000f;
		ad.speed_godlen = 1075200f;
		ad.carriernum_godlen = 1612800f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "29";
		ad.price = 9412;
		ad.speed = 15.67f;
		ad.carriernum = 29;
		ad.price_godlen = 3440500f;
		ad.speed_godlen = 1376200f;
		ad.carriernum_godlen = 2064300f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "30";
		ad.price = 11294;
		ad.speed = 14.92f;
		ad.carriernum = 30;
		ad.price_godlen = 4404000f;
		ad.speed_godlen = 1761600f;
		ad.carriernum_godlen = 2642400f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "31";
		ad.price = 13552;
		ad.speed = 14.92f;
		ad.carriernum = 31;
		ad.price_godlen = 5635000f;
		ad.speed_godlen = 2254000f;
		ad.carriernum_godlen = 3381000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "32";
		ad.price = 16262;
		ad.speed = 14.92f;
		ad.carriernum = 32;
		ad.price_godlen = 7215000f;
		ad.speed_godlen = 2886000f;
		ad.carriernum_godlen = 4329000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "33";
		ad.price = 19514;
		ad.speed = 14.92f;
		ad.carriernum = 33;
		ad.price_godlen = 9235000f;
		ad.speed_godlen = 3694000f;
		ad.carriernum_godlen = 5541000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "34";
		ad.price = 23416;
		ad.speed = 14.92f;
		ad.carriernum = 34;
		ad.price_godlen = 11820000f;
		ad.speed_godlen = 4728000f;
		ad.carriernum_godlen = 7092000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "35";
		ad.price = 28099;
		ad.speed = 14.21f;
		ad.carriernum = 35;
		ad.price_godlen = 15130000f;
		ad.speed_godlen = 6052000f;
		ad.carriernum_godlen = 9078000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "36";
		ad.price = 33718;
		ad.speed = 14.21f;
		ad.carriernum = 36;
		ad.price_godlen = 19365000f;
		ad.speed_godlen = 7746000f;
		ad.carriernum_godlen = 11619000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "37";
		ad.price = 40461;
		ad.speed = 14.21f;
		ad.carriernum = 37;
		ad.price_godlen = 24785000f;
		ad.speed_godlen = 9914000f;
		ad.carriernum_godlen = 14871000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "38";
		ad.price = 48553;
		ad.speed = 14.21f;
		ad.carriernum = 38;
		ad.price_godlen = 31725000f;
		ad.speed_godlen = 12690000f;
		ad.carriernum_godlen = 19035000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "39";
		ad.price = 58263;
		ad.speed = 14.21f;
		ad.carriernum = 39;
		ad.price_godlen = 40610000f;
		ad.speed_godlen = 16244000f;
		ad.carriernum_godlen = 24366000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "40";
		ad.price = 69915;
		ad.speed = 13.54f;
		ad.carriernum = 40;
		ad.price_godlen = 52000000f;
		ad.speed_godlen = 20800000f;
		ad.carriernum_godlen = 31200000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "41";
		ad.price = 83898;
		ad.speed = 13.54f;
		ad.carriernum = 41;
		ad.price_godlen = 66550000f;
		ad.speed_godlen = 26620000f;
		ad.carriernum_godlen = 39930000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "42";
		ad.price = 100677;
		ad.speed = 13.54f;
		ad.carriernum = 42;
		ad.price_godlen = 85200000f;
		ad.speed_godlen = 34080000f;
		ad.carriernum_godlen = 51120000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "43";
		ad.price = 120812;
		ad.speed = 13.54f;
		ad.carriernum = 43;
		ad.price_godlen = 109050000f;
		ad.speed_godlen = 43620000f;
		ad.carriernum_godlen = 65430000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "44";
		ad.price = 144974;
		ad.speed = 13.54f;
		ad.carriernum = 44;
		ad.price_godlen = 139600000f;
		ad.speed_godlen = 55840000f;
		ad.carriernum_godlen = 83760000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "45";
		ad.price = 173968;
		ad.speed = 12.89f;
		ad.carriernum = 45;
		ad.price_godlen = 178700000f;
		ad.speed_godlen = 71480000f;
		ad.carriernum_godlen = 107220000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "46";
		ad.price = 208761;
		ad.speed = 12.89f;
		ad.carriernum = 46;
		ad.price_godlen = 228750000f;
		ad.speed_godlen = 91500000f;
		ad.carriernum_godlen = 137250000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "47";
		ad.price = 250513;
		ad.speed = 12.89f;
		ad.carriernum = 47;
		ad.price_godlen = 292800000f;
		ad.speed_godlen = 117120000f;
		ad.carriernum_godlen = 175680000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "48";
		ad.price = 300615;
		ad.speed = 12.89f;
		ad.carriernum = 48;
		ad.price_godlen = 374800000f;
		ad.speed_godlen = 149920000f;
		ad.carriernum_godlen = 224880000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "49";
		ad.price = 360738;
		ad.speed = 12.89f;
		ad.carriernum = 49;
		ad.price_godlen = 472250000f;
		ad.speed_godlen = 188900000f;
		ad.carriernum_godlen = 283350000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "50";
		ad.price = 432885;
		ad.speed = 12.28f;
		ad.carriernum = 50;
		ad.price_godlen = 595000000f;
		ad.speed_godlen = 238000000f;
		ad.carriernum_godlen = 357000000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "51";
		ad.price = 519462;
		ad.speed = 12.28f;
		ad.carriernum = 51;
		ad.price_godlen = 749500000f;
		ad.speed_godlen = 299800000f;
		ad.carriernum_godlen = 449700000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "52";
		ad.price = 623354;
		ad.speed = 12.28f;
		ad.carriernum = 52;
		ad.price_godlen = 944500000f;
		ad.speed_godlen = 377800000f;
		ad.carriernum_godlen = 566700000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "53";
		ad.price = 748024;
		ad.speed = 12.28f;
		ad.carriernum = 53;
		ad.price_godlen = 1190000000f;
		ad.speed_godlen = 476000000f;
		ad.carriernum_godlen = 714000000f;
		msData.Add(ad.key, ad);
		ad = new MainTemplate();
		ad.key = "54";
		ad.price = 897628;
		ad.speed = 12.28f;
		ad.carriernum = 54;
		// Row 54 is the only row whose three *_godlen values are zero.
		ad.price_godlen = 0f;
		ad.speed_godlen = 0f;
		ad.carriernum_godlen = 0f;
		msData.Add(ad.key, ad);

		// The static dictionary itself is returned, not a copy, so adding or removing entries
		// through it changes what Lis and Tem see afterwards.
		return msData;
	}

	/// <summary>
	/// 根据Key Values到字典中取据
	/// </summary>
	public static MainTemplate Tem(params object[] keys)
	{
		// 判断字典是否已创建
		Dic();

		// At least one argument is required; Tem() with no arguments throws
		// IndexOutOfRangeException on keys[0].
		System.Text.StringBuilder build = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				// Unlike Lis, no trailing ":" is added, so Tem(7) looks up "7" and Tem("a", 2)
				// looks up "a:2".
				build.Append(":").Append(keys[i].ToString());
			}
		}

		MainTemplate data;
		// The match is an exact string comparison, so Tem(5) finds row "5" but Tem("05") does not.
		if (msData.TryGetValue(build.ToString(), out data))
		{
			return data;
		}
		// A missing key gives null rather than an exception, so callers must check the result.
		return null;
	}
}
