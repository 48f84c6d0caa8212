/*
 * Holds a fixed lookup table of MissionLevelTemplate rows in one static dictionary that every
 * caller shares. Each row is a string key plus three integers. Dic fills the dictionary on its
 * first call and returns it on every call. Lis and Tem each call Dic first, so any of the three
 * can be the first one used and no separate setup call is needed. Tem joins its arguments with
 * colons and looks up that exact key, while Lis returns every row whose key begins with the given
 * colon-separated segments. The rows form two runs, keys 1001–1054 and 2001–2045.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Rows are plain objects with public fields. Dic, Lis and Tem all hand out the same objects that
/// sit in the shared dictionary, so a change a caller makes to a row's fields is seen by every
/// later lookup.
/// </summary>
public class MissionLevelTemplate
{
    // static data
    protected static Dictionary<String, MissionLevelTemplate> msData = new Dictionary<String, MissionLevelTemplate>();
    /// <summary>
    /// Guards the one-time fill in Dic. No shown code sets it back to false, so the table is built
    /// at most once.
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// The same string is used as the dictionary key. Here it is four digits with no colon, so for
    /// Lis each row's key is a single segment.
    /// </summary>
    public String key;
    /// <summary>
    /// Runs from 1 to 54 in the 1001 series and from 1 to 45 in the 2001 series, matching the last
    /// two digits of the row's key.
    /// </summary>
    public int level;
    /// <summary>
    /// Rises on every row within each series. In the 2001 series it is 100 at level 1 and 300 ×
    /// (level − 1) after that; for example, level 45 gives 300 × 44 = 13200.
    /// </summary>
    public int max_level;
    /// <summary>
    /// In the 2001 series it always equals 10 × level, so level 45 gives 450. In the 1001 series
    /// the step between rows starts at 1000 and grows by 500 every two levels: 500, 1500, 2500,
    /// 4000, 5500, and so on.
    /// </summary>
    public int levelreward;
    /// <summary>
    /// Returns every row whose key, split on colons, begins with the given segments. Each argument
    /// becomes its ToString text plus a colon, and each stored key also gets a trailing colon
    /// before the StartsWith test, so matching works on whole segments. Lis("1001") builds "1001:"
    /// and finds only key 1001. Lis(1) builds "1:" and finds nothing, because "1001:" does not
    /// start with "1:". With no arguments the prefix stays empty and every row is returned. The
    /// result follows the dictionary's enumeration order.
    /// </summary>
    public static List<MissionLevelTemplate> Lis(params System.Object[] keys)
    {
        // Called first so the table is filled even when Lis is the first member used.
        Dic();
        // Starts empty, so with no arguments the prefix stays empty, which every key starts with.
        String key = String.Empty;
        foreach (var item in keys)
        {
            // A null argument throws NullReferenceException here. An int and its string form
            // produce the same text, so Lis(1001) and Lis("1001") match the same rows.
            key += item.ToString() + ":";
        }

        List<MissionLevelTemplate> result = new List<MissionLevelTemplate>();
        // Scans every row on each call, so the cost grows with the size of the table, not with the
        // size of the result.
        foreach (var item in msData)
        {
            // The added colon lets a full-key query match: key 1001 becomes "1001:", which starts
            // with the query "1001:".
            if ((item.Key + ":").StartsWith(key))
            {
                result.Add(item.Value);
            }
        }
        // A new list on each call, and an empty list rather than null when nothing matches.
        return result;
    }
    /// <summary>
    /// Fills the table on the first call and returns the same dictionary object on every call,
    /// including the first. That object is the live static store, so entries added or removed
    /// through it change what Lis and Tem see.
    /// </summary>
    public static Dictionary<String, MissionLevelTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before any row is added, so any later call skips the fill even if the first fill
            // stopped partway, for example on a duplicate key.
            msIsInit = true;
            MissionLevelTemplate item;
            // Every row below follows the same pattern: a new object, four field assignments, then
            // Add under its key. Reusing the one item variable is fine because each object is
            // already stored before the variable is reassigned.
            item = new MissionLevelTemplate();
            item.key = "1001";
            item.level = 1;
            // max_level in the 1001 series rises by uneven steps, from 10 to 40, 90, 180 and on up
            // to 24180 at level 54. Unlike the 2001 series, no simple formula from level fits it.
            item.max_level = 10;
            item.levelreward = 500;
            // Add is used instead of the indexer, so a repeated key throws rather than quietly
            // replacing an earlier row.
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            // Level 2 of the 1001 series: its reward minus level 1's is 1500 − 500 = 1000, the
            // first step of the series.
            item.key = "1002";
            item.level = 2;
            item.max_level = 40;
            item.levelreward = 1500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1003";
            item.level = 3;
            item.max_level = 90;
            item.levelreward = 2500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1004";
            item.level = 4;
            item.max_level = 180;
            item.levelreward = 4000;
            // From level 3 to level 4 the reward step grows from 1000 to 1500 (2500 → 4000). This
            // is the first of the 500 increases that come every two levels.
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1005";
            item.level = 5;
            item.max_level = 310;
            item.levelreward = 5500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1006";
            item.level = 6;
            item.max_level = 470;
            item.levelreward = 7500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1007";
            item.level = 7;
            item.max_level = 660;
            item.levelreward = 9500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1008";
            item.level = 8;
            item.max_level = 880;
            item.levelreward = 12000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1009";
            item.level = 9;
            item.max_level = 1130;
            item.levelreward = 14500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1010";
            item.level = 10;
            item.max_level = 1480;
            item.levelreward = 17500;
            // Level 10: the step from level 9 is 17500 − 14500 = 3000.
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1011";
            item.level = 11;
            item.max_level = 1810;
            item.levelreward = 20500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1012";
            item.level = 12;
            item.max_level = 1980;
            item.levelreward = 24000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1013";
            item.level = 13;
            item.max_level = 2140;
            item.levelreward = 27500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1014";
            item.level = 14;
            item.max_level = 2310;
            item.levelreward = 31500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1015";
            item.level = 15;
            item.max_level = 2600;
            item.levelreward = 35500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1016";
            item.level = 16;
            item.max_level = 3050;
            item.levelreward = 40000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1017";
            item.level = 17;
            item.max_level = 3240;
            item.levelreward = 44500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1018";
            item.level = 18;
            item.max_level = 3430;
            item.levelreward = 49500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1019";
            item.level = 19;
            item.max_level = 3620;
            item.levelreward = 54500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1020";
            item.level = 20;
            item.max_level = 4010;
            item.levelreward = 60000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1021";
            item.level = 21;
            item.max_level = 4590;
            item.levelreward = 65500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1022";
            item.level = 22;
            item.max_level = 4810;
            item.levelreward = 71500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1023";
            item.level = 23;
            item.max_level = 5030;
            item.levelreward = 77500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1024";
            item.level = 24;
            item.max_level = 5250;
            item.levelreward = 84000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1025";
            item.level = 25;
            item.max_level = 5740;
            item.levelreward = 90500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1026";
            item.level = 26;
            item.max_level = 6470;
            item.levelreward = 97500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1027";
            item.level = 27;
            item.max_level = 6710;
            item.levelreward = 104500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1028";
            item.level = 28;
            item.max_level = 6960;
            item.levelreward = 112000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1029";
            item.level = 29;
            item.max_level = 7210;
            item.levelreward = 119500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1030";
            item.level = 30;
            item.max_level = 7830;
            item.levelreward = 127500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1031";
            item.level = 31;
            item.max_level = 8720;
            item.levelreward = 135500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1032";
            item.level = 32;
            item.max_level = 9000;
            item.levelreward = 144000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1033";
            item.level = 33;
            item.max_level = 9280;
            item.levelreward = 152500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1034";
            item.level = 34;
            item.max_level = 9560;
            item.levelreward = 161500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1035";
            item.level = 35;
            item.max_level = 10340;
            item.levelreward = 170500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1036";
            item.level = 36;
            item.max_level = 11390;
            item.levelreward = 180000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1037";
            item.level = 37;
            item.max_level = 11710;
            item.levelreward = 189500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1038";
            item.level = 38;
            item.max_level = 12030;
            item.levelreward = 199500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1039";
            item.level = 39;
            item.max_level = 12340;
            item.levelreward = 209500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1040";
            item.level = 40;
            item.max_level = 13290;
            item.levelreward = 220000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1041";
            item.level = 41;
            item.max_level = 14530;
            item.levelreward = 230500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1042";
            item.level = 42;
            item.max_level = 14890;
            item.levelreward = 241500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1043";
            item.level = 43;
            item.max_level = 15240;
            item.levelreward = 252500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1044";
            item.level = 44;
            item.max_level = 15600;
            item.levelreward = 264000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1045";
            item.level = 45;
            item.max_level = 16750;
            item.levelreward = 275500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1046";
            item.level = 46;
            item.max_level = 18190;
            item.levelreward = 287500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1047";
            item.level = 47;
            item.max_level = 18590;
            item.levelreward = 299500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1048";
            item.level = 48;
            item.max_level = 19380;
            item.levelreward = 312000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1049";
            item.level = 49;
            item.max_level = 20760;
            item.levelreward = 324500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1050";
            item.level = 50;
            item.max_level = 22420;
            item.levelreward = 337500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1051";
            item.level = 51;
            item.max_level = 22860;
            item.levelreward = 350500;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1052";
            item.level = 52;
            item.max_level = 23300;
            item.levelreward = 364000;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "1053";
            item.level = 53;
            item.max_level = 23740;
            item.levelreward = 377500;
            msData.Add(item.key, item);
            // Last row of the 1001 series, level 54. Its reward is 377500 + 14000 = 391500, the
            // largest step in the series.
            item = new MissionLevelTemplate();
            item.key = "1054";
            item.level = 54;
            item.max_level = 24180;
            item.levelreward = 391500;
            msData.Add(item.key, item);
            // Start of the 2001 series. Levels begin again at 1, so a level number alone does not
            // identify a row, and lookups need the full key.
            item = new MissionLevelTemplate();
            item.key = "2001";
            item.level = 1;
            item.max_level = 100;
            item.levelreward = 10;
            msData.Add(item.key, item);
            // Level 2 of this series: max_level 300 = 300 × (2 − 1) and reward 20 = 10 × 2. The
            // level 1 row above is the only one outside the 300 × (level − 1) rule.
            item = new MissionLevelTemplate();
            item.key = "2002";
            item.level = 2;
            item.max_level = 300;
            item.levelreward = 20;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2003";
            item.level = 3;
            item.max_level = 600;
            item.levelreward = 30;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2004";
            item.level = 4;
            item.max_level = 900;
            item.levelreward = 40;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2005";
            item.level = 5;
            item.max_level = 1200;
            item.levelreward = 50;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2006";
            item.level = 6;
            item.max_level = 1500;
            item.levelreward = 60;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2007";
            item.level = 7;
            item.max_level = 1800;
            item.levelreward = 70;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2008";
            item.level = 8;
            item.max_level = 2100;
            item.levelreward = 80;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2009";
            item.level = 9;
            item.max_level = 2400;
            item.levelreward = 90;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2010";
            item.level = 10;
            item.max_level = 2700;
            item.levelreward = 100;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2011";
            item.level = 11;
            item.max_level = 3000;
            item.levelreward = 110;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2012";
            item.level = 12;
            item.max_level = 3300;
            item.levelreward = 120;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2013";
            item.level = 13;
            item.max_level = 3600;
            item.levelreward = 130;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2014";
            item.level = 14;
            item.max_level = 3900;
            item.levelreward = 140;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2015";
            item.level = 15;
            item.max_level = 4200;
            item.levelreward = 150;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2016";
            item.level = 16;
            item.max_level = 4500;
            item.levelreward = 160;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2017";
            item.level = 17;
            item.max_level = 4800;
            item.levelreward = 170;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2018";
            item.level = 18;
            item.max_level = 5100;
            item.levelreward = 180;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2019";
            item.level = 19;
            item.max_level = 5400;
            item.levelreward = 190;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2020";
            item.level = 20;
            item.max_level = 5700;
            item.levelreward = 200;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2021";
            item.level = 21;
            item.max_level = 6000;
            item.levelreward = 210;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2022";
            item.level = 22;
            item.max_level = 6300;
            item.levelreward = 220;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2023";
            item.level = 23;
            item.max_level = 6600;
            item.levelreward = 230;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2024";
            item.level = 24;
            item.max_level = 6900;
            item.levelreward = 240;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2025";
            item.level = 25;
            item.max_level = 7200;
            item.levelreward = 250;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2026";
            item.level = 26;
            item.max_level = 7500;
            item.levelreward = 260;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2027";
            item.level = 27;
            item.max_level = 7800;
            item.levelreward = 270;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2028";
            item.level = 28;
            item.max_level = 8100;
            item.levelreward = 280;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2029";
            item.level = 29;
            item.max_level = 8400;
            item.levelreward = 290;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2030";
            item.level = 30;
            item.max_level = 8700;
            item.levelreward = 300;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2031";
            item.level = 31;
            item.max_level = 9000;
            item.levelreward = 310;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2032";
            item.level = 32;
            item.max_level = 9300;
            item.levelreward = 320;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2033";
            item.level = 33;
            item.max_level = 9600;
            item.levelreward = 330;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2034";
            item.level = 34;
            item.max_level = 9900;
            item.levelreward = 340;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2035";
            item.level = 35;
            item.max_level = 10200;
            item.levelreward = 350;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2036";
            item.level = 36;
            item.max_level = 10500;
            item.levelreward = 360;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2037";
            item.level = 37;
            item.max_level = 10800;
            item.levelreward = 370;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2038";
            item.level = 38;
            item.max_level = 11100;
            item.levelreward = 380;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2039";
            item.level = 39;
            item.max_level = 11400;
            item.levelreward = 390;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2040";
            item.level = 40;
            item.max_level = 11700;
            item.levelreward = 400;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2041";
            item.level = 41;
            item.max_level = 12000;
            item.levelreward = 410;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2042";
            item.level = 42;
            item.max_level = 12300;
            item.levelreward = 420;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2043";
            item.level = 43;
            item.max_level = 12600;
            item.levelreward = 430;
            msData.Add(item.key, item);
            item = new MissionLevelTemplate();
            item.key = "2044";
            item.level = 44;
            item.max_level = 12900;
            item.levelreward = 440;
            msData.Add(item.key, item);
            // Last row of the 2001 series: max_level 300 × 44 = 13200 and reward 10 × 45 = 450.
            item = new MissionLevelTemplate();
            item.key = "2045";
            item.level = 45;
            item.max_level = 13200;
            item.levelreward = 450;
            msData.Add(item.key, item);

        }
        // Returned whether or not the fill ran on this call.
        return msData;
    }
    /// <summary>
    /// Exact lookup of a key made by joining the arguments with colons. Tem(1001) and Tem("1001")
    /// both look up "1001", while Tem("1", "001") looks up "1:001" and finds nothing. It returns
    /// null when no row has the key, so callers must check for null before reading fields.
    /// </summary>
    public static MissionLevelTemplate Tem(params System.Object[] keys)
    {
        Dic();
        // Reads keys[0] without checking the length, so calling Tem with no arguments throws
        // IndexOutOfRangeException. A null first argument throws NullReferenceException.
        StringBuilder keyBuilder = new StringBuilder(keys[0].ToString());
        // With one argument no separator is added, so the key is just its text with no trailing
        // colon, unlike the query string in Lis.
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                keyBuilder.Append(":").Append(keys[i].ToString());
            }
        }
        String key = keyBuilder.ToString();
        MissionLevelTemplate item;
        // TryGetValue avoids the KeyNotFoundException that the indexer would throw for a missing
        // key.
        if (msData.TryGetValue(key, out item))
        {
            return item;
        }
        return null;
    }
}
