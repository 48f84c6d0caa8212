using System.Globalization;

/// <summary>
/// The lines coins are spent on: the three main lines of the main panel and the five minor lines of
/// the grow-up panel.
/// </summary>
public enum UseCoinType
{
    main_carrierNum,
    main_income,
    main_speed,
    minor_lineCount,
    minor_lineupRate,
    minor_beverage,
    minor_speed,
    minor_income,
}

public class CoinManager : BaseSingleton<CoinManager>
{
    /// <summary>
    /// Listens for the main panel's upgrade events.
    /// </summary>
    public void Init()
    {
        EventMgr.Register((int)GlobalEnum.GameEvent.AddCarrier, () => Upgrade(UseCoinType.main_carrierNum));
        EventMgr.Register((int)GlobalEnum.GameEvent.AddIncome, () => Upgrade(UseCoinType.main_income));
        EventMgr.Register((int)GlobalEnum.GameEvent.AddSpeed, () => Upgrade(UseCoinType.main_speed));
    }

    public void AddCoin(int coin)
    {
        AddCoin(new BigDecimal(coin.ToString(CultureInfo.InvariantCulture)));
    }

    public void AddCoin(BigDecimal coin, bool playSound = true)
    {
        UserDataManager.instance.TotalCoin += coin;
        if (playSound)
        {
            Common.PlaySoundEffect("Common:sound_golden");
        }
        EventMgr.Notify((int)GlobalEnum.GameEvent.UpdateCoin);
        if (CheckIsMissionComplete())
        {
            EventMgr.Notify((int)GlobalEnum.GameEvent.MissionComplate);
        }
    }

    /// <summary>
    /// The next mission can be opened: it exists, and the level and coins reach what it asks.
    /// </summary>
    public bool CheckIsMissionComplete()
    {
        MissionTemplate next = MissionTemplate.Tem(UserDataManager.instance.CurMissionId + 1);
        return next != null && UserDataManager.instance.Level >= next.level
               && UserDataManager.instance.TotalCoin >= new BigDecimal(next.golden.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The line's level, kept in UserDataManager.
    /// </summary>
    public ref int GetLevel(UseCoinType type)
    {
        UserDataManager data = UserDataManager.instance;
        switch (type)
        {
            case UseCoinType.main_carrierNum: return ref data.Main_carrierNum_lv;
            case UseCoinType.main_income: return ref data.Main_income_lv;
            case UseCoinType.main_speed: return ref data.Main_speed_lv;
            case UseCoinType.minor_lineCount: return ref data.Minor_lineCount_lv;
            case UseCoinType.minor_lineupRate: return ref data.Minor_lineupRate_lv;
            case UseCoinType.minor_beverage: return ref data.Minor_beverage_lv;
            case UseCoinType.minor_speed: return ref data.Minor_speed_lv;
            default: return ref data.Minor_income_lv;
        }
    }

    /// <summary>
    /// The cost of the line's next level: its MainTemplate row (main lines) or MinorTemplate row
    /// (minor lines) at the line's current level. A cost of 0 marks the top of the table.
    /// </summary>
    public BigDecimal GetNeedCoin(UseCoinType type)
    {
        int level = GetLevel(type);
        float cost;
        switch (type)
        {
            case UseCoinType.main_carrierNum: cost = MainTemplate.Tem(level).carriernum_godlen; break;
            case UseCoinType.main_income: cost = MainTemplate.Tem(level).price_godlen; break;
            case UseCoinType.main_speed: cost = MainTemplate.Tem(level).speed_godlen; break;
            case UseCoinType.minor_lineCount: cost = MinorTemplate.Tem(level).classify_godlen; break;
            case UseCoinType.minor_lineupRate: cost = MinorTemplate.Tem(level).rate_godlen; break;
            case UseCoinType.minor_beverage: cost = MinorTemplate.Tem(level).extra_price_godlen; break;
            case UseCoinType.minor_speed: cost = MinorTemplate.Tem(level).extra_speed_godlen; break;
            default: cost = MinorTemplate.Tem(level).extra_price_rise_godlen; break;
        }
        return new BigDecimal(cost.ToString("0", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// False at the top of the table (a cost of 0), where there is no next level to buy.
    /// </summary>
    public bool IsEnoughToBuy(UseCoinType type)
    {
        BigDecimal cost = GetNeedCoin(type);
        return cost > new BigDecimal("0") && UserDataManager.instance.TotalCoin >= cost;
    }

    /// <summary>
    /// Spends the line's cost and raises its level.
    /// </summary>
    public void Upgrade(UseCoinType type)
    {
        UserDataManager.instance.TotalCoin -= GetNeedCoin(type);
        GetLevel(type)++;
        EventMgr.Notify((int)GlobalEnum.GameEvent.UpdateCoin);
    }
}
