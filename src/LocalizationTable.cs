/*
 * Holds every display string in one static dictionary. Each key is a numeric string, and each
 * value is a two-element array with the Chinese text at index 0 and the English text at index 1.
 * Several key groups follow numbers kept elsewhere. UITaskPanel turns TaskTemplate.task_des values
 * 8001 to 8007 into keys with ToString. The panels ask Localization.Get for 7001, 7002 and 7003
 * and fill the placeholders with string.Format. A text containing {0}, {1} or {2} needs at least
 * that many format arguments, or string.Format throws a FormatException.
 */
using System.Collections.Generic;

/// <summary>
/// The game's strings: key, then the Chinese and the English text.
/// </summary>
public static class LocalizationTable
{
    /// <summary>
    /// The collection initializer calls Add for each entry, so a repeated key throws during static
    /// initialization, and every later use of the class then throws TypeInitializationException.
    /// Both language texts of an entry must keep the same placeholders. For example, UIGetManager
    /// fills key 7002 with the manager level and the offline minutes: level 3 with 120 minutes
    /// gives "Manager Lv.3  Offline time: 120 min". The field is readonly, but the dictionary it
    /// holds can still be changed at run time.
    /// </summary>
    public static readonly Dictionary<string, string[]> Strings = new Dictionary<string, string[]>
    {
        // Main panel, map, offline reward.
        { "1104", new[] { "等级 {0}", "Lv.{0}" } },
        { "1128", new[] { "离线 {0}时{1}分{2}秒", "Away {0}h {1}m {2}s" } },
        { "1129", new[] { "最长离线 {0}小时{1}分钟", "Max offline {0}h {1}m" } },
        { "1148", new[] { "福利", "Welfare" } },
        { "1150", new[] { "钻石", "Gems" } },
        { "1158", new[] { "总客人：{0}", "Guests: {0}" } },
        { "1159", new[] { "总收入：{0}", "Income: {0}" } },
        { "1201", new[] { "{0}/秒", "{0}/s" } },
        { "1202", new[] { "{0}级解锁", "Unlocks at level {0}" } },
        // Missions: names, then texts.
        { "1001", new[] { "小镇酒馆", "Town Tavern" } },
        { "1002", new[] { "港口酒馆", "Harbour Tavern" } },
        { "1003", new[] { "森林酒馆", "Forest Tavern" } },
        { "1004", new[] { "雪山酒馆", "Snow Peak Tavern" } },
        { "1005", new[] { "王城酒馆", "Royal Tavern" } },
        { "1051", new[] { "在小镇上开起第一家酒馆。", "Open your first tavern in town." } },
        { "1052", new[] { "水手们在港口等着喝一杯。", "Sailors wait for a drink at the harbour." } },
        { "1053", new[] { "林中旅人需要歇脚的地方。", "Forest travellers need a place to rest." } },
        { "1054", new[] { "为登山客送上热饮。", "Serve hot drinks to the climbers." } },
        { "1055", new[] { "让国王也来光顾。", "Make the king a regular." } },
        // Guide steps: 3000 + step.
        { "3001", new[] { "欢迎来到酒馆！收下启动资金开始营业吧。", "Welcome to the tavern! Take your start-up gold and open for business." } },
        { "3002", new[] { "点这里增加载运数量。", "Tap here to carry more." } },
        { "3004", new[] { "点一下纸巾技能。", "Tap the paper skill." } },
        { "3005", new[] { "点这里培养酒馆。", "Tap here to grow the tavern." } },
        { "3006", new[] { "继续培养酒馆。", "Keep growing the tavern." } },
        { "3007", new[] { "点这里查看任务。", "Tap here to see your tasks." } },
        { "3008", new[] { "点这里获得顾客卡。", "Tap here to get customer cards." } },
        { "3009", new[] { "收集顾客卡能提高收入！", "Collect customer cards to raise your income!" } },
        { "3011", new[] { "点这里领取福利。", "Tap here for your welfare." } },
        // Cards.
        { "5001", new[] { "草莓", "Strawberry" } },
        { "5002", new[] { "土豆", "Potato" } },
        { "5003", new[] { "葡萄", "Grape" } },
        { "5004", new[] { "萝卜", "Radish" } },
        { "5005", new[] { "桃子", "Peach" } },
        { "5006", new[] { "南瓜", "Pumpkin" } },
        { "5007", new[] { "白菜", "Cabbage" } },
        { "5008", new[] { "柠檬", "Lemon" } },
        { "5009", new[] { "花菜", "Cauliflower" } },
        { "5010", new[] { "西瓜", "Watermelon" } },
        { "5011", new[] { "兔子玩偶", "Rabbit Doll" } },
        { "5012", new[] { "小鸡玩偶", "Chick Doll" } },
        { "5013", new[] { "小猫玩偶", "Cat Doll" } },
        { "5014", new[] { "小熊玩偶", "Bear Doll" } },
        { "5015", new[] { "敬请期待", "Coming soon" } },
        // Card buffs: 6000 + CardBuff.
        { "6001", new[] { "顾客付款 +{0}%", "Customers pay +{0}%" } },
        { "6002", new[] { "顾客速度 +{0}%", "Customers move +{0}% faster" } },
        { "6003", new[] { "首个配方收入 x{0}", "First recipe income x{0}" } },
        { "6004", new[] { "当前配方收入 x{0}", "Current recipe income x{0}" } },
        { "6005", new[] { "离线收入 +{0}%", "Offline income +{0}%" } },
        { "6006", new[] { "经验 +{0}%", "Exp +{0}%" } },
        // Sign-in, manager and welfare panels.
        { "7001", new[] { "第{0}天", "Day {0}" } },
        { "7002", new[] { "经理等级：{0}　离线时长：{1}分钟", "Manager Lv.{0}  Offline time: {1} min" } },
        { "7003", new[] { "剩余次数：{0}", "Remaining: {0}" } },
        // Tasks.
        { "8001", new[] { "升到5级", "Reach level 5" } },
        { "8002", new[] { "载运数量升到10级", "Carrier number to level 10" } },
        { "8003", new[] { "签到1次", "Sign in once" } },
        { "8004", new[] { "价格升到20级", "Price to level 20" } },
        { "8005", new[] { "获得草莓卡", "Get the Strawberry card" } },
        { "8006", new[] { "开启第2关", "Open mission 2" } },
        { "8007", new[] { "雇佣经理", "Hire a manager" } },
    };
}
