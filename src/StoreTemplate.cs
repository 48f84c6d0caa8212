/*
 * Holds a static table of seven store rows keyed "1" to "7", built once on first use into a shared
 * dictionary. Dic fills and returns it, and Lis and Tem call Dic first. Tem returns one row by
 * exact key, or null, and Lis matches whole colon-separated segments, so Lis(1) returns only row
 * "1".
 */
using System;
using System.Collections.Generic;
using System.Text;

public class StoreTemplate
{
    // static data
    protected static Dictionary<String, StoreTemplate> msData = new Dictionary<String, StoreTemplate>();
    protected static bool msIsInit = false;

    public String key;
    public int iap_id;
    public String icon;
    public String goods_name;
    /// <summary>
    /// Row "1" holds "gem" and rows "2" to "7" hold "currency". The gem row has 0 in both value_usa
    /// and get_gem.
    /// </summary>
    public String iap_type;
    public float value;
    /// <summary>
    /// Stored as a float, so values such as 0.99f and 99.99f are the nearest binary approximations.
    /// Comparing them for equality or adding them up may show rounding.
    /// </summary>
    public float value_usa;
    public int get_gem;
    public static List<StoreTemplate> Lis(params System.Object[] keys)
    {
        Dic();
        String key = String.Empty;
        foreach (var item in keys)
        {
            key += item.ToString() + ":";
        }

        List<StoreTemplate> result = new List<StoreTemplate>();
        foreach (var item in msData)
        {
            if ((item.Key + ":").StartsWith(key))
            {
                result.Add(item.Value);
            }
        }
        return result;
    }
    public static Dictionary<String, StoreTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            StoreTemplate item;
            item = new StoreTemplate();
            item.key = "1";
            item.iap_id = 0;
            item.icon = String.Empty;
            item.goods_name = "1150";
            item.iap_type = "gem";
            item.value = 50;
            item.value_usa = 0;
            item.get_gem = 0;
            msData.Add(item.key, item);

            item = new StoreTemplate();
            item.key = "2";
            item.iap_id = 0;
            item.icon = String.Empty;
            // The four-letter text "NULL", not a null reference, so goods_name is a non-null
            // string in every row.
            item.goods_name = "NULL";
            item.iap_type = "currency";
            // Across rows "2" to "7", value, value_usa and get_gem all rise row by row, from 6 /
            // 0.99 / 100 up to 648 / 99.99 / 15000.
            item.value = 6;
            item.value_usa = 0.99f;
            item.get_gem = 100;
            msData.Add(item.key, item);

            item = new StoreTemplate();
            item.key = "3";
            item.iap_id = 0;
            item.icon = String.Empty;
            item.goods_name = "NULL";
            item.iap_type = "currency";
            item.value = 30;
            item.value_usa = 4.99f;
            item.get_gem = 530;
            msData.Add(item.key, item);

            item = new StoreTemplate();
            item.key = "4";
            item.iap_id = 0;
            item.icon = String.Empty;
            item.goods_name = "NULL";
            item.iap_type = "currency";
            item.value = 68;
            item.value_usa = 9.99f;
            item.get_gem = 1150;
            msData.Add(item.key, item);

            item = new StoreTemplate();
            item.key = "5";
            item.iap_id = 0;
            item.icon = String.Empty;
            item.goods_name = "NULL";
            item.iap_type = "currency";
            item.value = 128;
            item.value_usa = 19.99f;
            item.get_gem = 2500;
            msData.Add(item.key, item);

            item = new StoreTemplate();
            item.key = "6";
            item.iap_id = 0;
            item.icon = String.Empty;
            item.goods_name = "NULL";
            item.iap_type = "currency";
            item.value = 328;
            item.value_usa = 49.99f;
            item.get_gem = 7000;
            msData.Add(item.key, item);

            item = new StoreTemplate();
            item.key = "7";
            item.iap_id = 0;
            item.icon = String.Empty;
            item.goods_name = "NULL";
            item.iap_type = "currency";
            item.value = 648;
            item.value_usa = 99.99f;
            item.get_gem = 15000;
            msData.Add(item.key, item);

        }
        return msData;
    }
    public static StoreTemplate Tem(params System.Object[] keys)
    {
        Dic();
        StringBuilder keyBuilder = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                keyBuilder.Append(":").Append(keys[i].ToString());
            }
        }
        String key = keyBuilder.ToString();
        StoreTemplate item;
        // A missing key such as "8" returns null instead of throwing.
        if (msData.TryGetValue(key, out item))
        {
            return item;
        }
        return null;
    }
}
