using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A card's effect, FluidTemplate.effect_type. The formula rates' effect values are in thousandths,
/// the others in hundredths.
/// </summary>
public enum CardBuff
{
    firstFormulaRate = 3,
    curFormulaRate = 4,
}

public class CardManager : BaseSingleton<CardManager>
{
    public CardData GetCardById(int id)
    {
        return UserDataManager.instance.Cards.Find(card => card.id == id);
    }

    public bool IsGet(string key)
    {
        CardData card = GetCardById(int.Parse(key));
        return card != null && card.Level >= 1;
    }

    /// <summary>
    /// The localized format of a buff's text, "{0}" standing for its value.
    /// </summary>
    public string GetBuffDes(CardBuff buff)
    {
        return Localization.Get((6000 + (int)buff).ToString());
    }

    /// <summary>
    /// Draws a chip of a random collectible card (key above 100, not the locked 103-110) and adds
    /// it. When every chip of the card reaches the count of its level, they are spent and the
    /// level rises, up to level_max. Returns "key_chip", e.g. "101_3".
    /// </summary>
    public string GetCustomerCardWithLottery()
    {
        List<FluidTemplate> pool = FluidTemplate.Lis().FindAll(tem =>
        {
            int key = int.Parse(tem.key);
            return key > 100 && (key < 103 || key > 110);
        });
        FluidTemplate fluid = pool[Random.Range(0, pool.Count)];
        int chip = Random.Range(1, fluid.chip_num + 1);

        int id = int.Parse(fluid.key);
        CardData card = GetCardById(id);
        if (card == null)
        {
            card = new CardData { id = id };
            UserDataManager.instance.Cards.Add(card);
        }
        Chip(card, chip)++;

        List<string> needList = GameCommon.StringToList_comma(fluid.chip_levelup_need_num);
        if (card.Level < fluid.level_max && card.Level < needList.Count)
        {
            int need = int.Parse(needList[card.Level]);
            bool isFull = true;
            for (int i = 1; i <= fluid.chip_num; i++)
            {
                isFull &= Chip(card, i) >= need;
            }
            if (isFull)
            {
                for (int i = 1; i <= fluid.chip_num; i++)
                {
                    Chip(card, i) -= need;
                }
                card.Level++;
            }
        }
        return fluid.key + "_" + chip;
    }

    /// <summary>
    /// Coins a second from the current main lines: price times carrier number over the trip time.
    /// </summary>
    public float GetIncomeSec()
    {
        UserDataManager data = UserDataManager.instance;
        return MainTemplate.Tem(data.Main_income_lv).price * MainTemplate.Tem(data.Main_carrierNum_lv).carriernum
               / MainTemplate.Tem(data.Main_speed_lv).speed;
    }

    public BigDecimal GetOfflineRewardByTime(int seconds)
    {
        return new BigDecimal(((double)GetIncomeSec() * seconds).ToString("0.00", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The current mission's exp a minute, for the time away.
    /// </summary>
    public float GetOfflineExpByTime(int seconds)
    {
        return MissionTemplate.Tem(UserDataManager.instance.CurMissionId).exp * seconds / 60f;
    }

    /// <summary>
    /// The count of one of the card's chips, 1 to 5.
    /// </summary>
    private static ref int Chip(CardData card, int chip)
    {
        switch (chip)
        {
            case 1: return ref card.Chip_1;
            case 2: return ref card.Chip_2;
            case 3: return ref card.Chip_3;
            case 4: return ref card.Chip_4;
            default: return ref card.Chip_5;
        }
    }
}
