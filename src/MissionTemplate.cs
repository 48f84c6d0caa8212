/*
 * Holds a static table of five rows keyed "1" to "5", built once on first use, with each row made
 * of public integer and string fields. Dic fills and returns the shared dictionary, and Lis and
 * Tem call it before reading, so either can be used first. Tem finds one row by its exact
 * colon-joined key, and Lis returns the rows whose key begins with the given colon-terminated
 * segments.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class MissionTemplate
{
    // static data
    protected static Dictionary<String, MissionTemplate> msData = new Dictionary<String, MissionTemplate>();
    protected static bool msIsInit = false;

    public String key;
    public int mission_name;
    public int mission_des;
    /// <summary>
    /// Holds several ids in one comma-separated string such as "1,2,3". Nothing here splits it, and
    /// its commas are separate from the colons used to build lookup keys.
    /// </summary>
    public String carrier_id;
    public int carrier_num;
    public int volume;
    public String card;
    public int start_up_golden;
    public int level_max;
    public int exp;
    public int level;
    public int golden;
    public static List<MissionTemplate> Lis(params System.Object[] keys)
    {
        Dic();
        String key = String.Empty;
        foreach (var item in keys)
        {
            key += item.ToString() + ":";
        }

        List<MissionTemplate> result = new List<MissionTemplate>();
        foreach (var item in msData)
        {
            // Keys here are single digits, so Lis(1) builds "1:" and returns only row "1", not
            // every key that starts with the digit 1. Lis() returns all five rows.
            if ((item.Key + ":").StartsWith(key))
            {
                result.Add(item.Value);
            }
        }
        return result;
    }
    public static Dictionary<String, MissionTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            MissionTemplate item;
            item = new MissionTemplate();
            item.key = "1";
            item.mission_name = 1001;
            item.mission_des = 1051;
            item.carrier_id = "1,2,3";
            item.carrier_num = 6;
            item.volume = 18;
            item.card = "101102";
            item.start_up_golden = 500;
            item.level_max = 54;
            item.exp = 10;
            // Row "1" has 0 in both level and golden. The later rows rise to 20/200000, 30/500000,
            // 40/1000000 and 50/1500000.
            item.level = 0;
            item.golden = 0;
            msData.Add(item.key, item);

            item = new MissionTemplate();
            item.key = "2";
            item.mission_name = 1002;
            item.mission_des = 1052;
            item.carrier_id = "4,8,2,3";
            item.carrier_num = 6;
            item.volume = 24;
            item.card = "103104";
            item.start_up_golden = 500;
            item.level_max = 72;
            item.exp = 10;
            item.level = 20;
            item.golden = 200000;
            msData.Add(item.key, item);

            item = new MissionTemplate();
            item.key = "3";
            item.mission_name = 1003;
            item.mission_des = 1053;
            item.carrier_id = "6,1,4,3";
            item.carrier_num = 6;
            item.volume = 24;
            item.card = "105106";
            item.start_up_golden = 500;
            item.level_max = 72;
            item.exp = 10;
            item.level = 30;
            item.golden = 500000;
            msData.Add(item.key, item);

            item = new MissionTemplate();
            item.key = "4";
            item.mission_name = 1004;
            item.mission_des = 1054;
            item.carrier_id = "7,4,2,6,8";
            item.carrier_num = 6;
            item.volume = 30;
            item.card = "107108";
            item.start_up_golden = 500;
            item.level_max = 90;
            item.exp = 10;
            item.level = 40;
            item.golden = 1000000;
            msData.Add(item.key, item);

            item = new MissionTemplate();
            item.key = "5";
            item.mission_name = 1005;
            item.mission_des = 1055;
            item.carrier_id = "5,6,8,1,7";
            item.carrier_num = 6;
            item.volume = 30;
            item.card = "109110";
            item.start_up_golden = 500;
            item.level_max = 90;
            item.exp = 10;
            item.level = 50;
            item.golden = 1500000;
            msData.Add(item.key, item);

        }
        return msData;
    }
    public static MissionTemplate Tem(params System.Object[] keys)
    {
        Dic();
        // Throws IndexOutOfRangeException when called with no arguments. Tem(3) and Tem("3") both
        // look up "3" and return row 3, and an unknown key returns null.
        StringBuilder keyBuilder = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                keyBuilder.Append(":").Append(keys[i].ToString());
            }
        }
        String key = keyBuilder.ToString();
        MissionTemplate item;
        if (msData.TryGetValue(key, out item))
        {
            return item;
        }
        return null;
    }
}
