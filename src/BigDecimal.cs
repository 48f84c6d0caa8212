/*
 * Coin amounts are kept as a signed BigInteger count of hundredths. Parsing, printing, comparison
 * and arithmetic all work on that one count. The JSON converter writes and reads the same digit
 * string GetValue produces, so saved values read back unchanged.
 */
using System;
using System.Globalization;
using System.Numerics;
using Newtonsoft.Json;

/// <summary>
/// The game's own number for coins, which outgrow long. It keeps two decimal places; anything
/// finer is cut off when parsed or multiplied.
/// </summary>
[JsonConverter(typeof(BigDecimalJsonConverter))]
public class BigDecimal : IComparable<BigDecimal>
{
    private const int Decimals = 2;
    /// <summary>
    /// This is 100, the factor between the value and m_units.
    /// </summary>
    private static readonly BigInteger s_scale = BigInteger.Pow(10, Decimals);

    /// <summary>The value times 100.</summary>
    private readonly BigInteger m_units;

    public BigDecimal(string value)
    {
        string text = value.Trim();
        bool negative = text.StartsWith("-");
        if (negative)
        {
            text = text.Substring(1);
        }
        string[] parts = text.Split('.');
        // The fraction is padded or cut to exactly two digits and never rounded. "12.5" gives
        // "50", so the value is 1250 units, and "3.456" gives "45".
        string fraction = (parts.Length > 1 ? parts[1] : string.Empty).PadRight(Decimals, '0').Substring(0, Decimals);
        // An empty whole part, as in ".5", counts as 0. The sign was stripped earlier, so "-0.5"
        // becomes -50 units.
        BigInteger units = BigInteger.Parse(parts[0].Length == 0 ? "0" : parts[0], CultureInfo.InvariantCulture) * s_scale
                           + BigInteger.Parse(fraction, CultureInfo.InvariantCulture);
        m_units = negative ? -units : units;
    }

    private BigDecimal(BigInteger units)
    {
        m_units = units;
    }

    /// <summary>
    /// The digits of the value, with a decimal part only when it has one: "1500", "12.5".
    /// </summary>
    public string GetValue()
    {
        BigInteger whole = BigInteger.Abs(m_units) / s_scale;
        BigInteger fraction = BigInteger.Abs(m_units) % s_scale;
        string text = whole.ToString(CultureInfo.InvariantCulture);
        if (!fraction.IsZero)
        {
            // 1250 units give whole 12 and fraction 50, printed "12.5". 1205 units give "05",
            // printed "12.05".
            text += "." + fraction.ToString(CultureInfo.InvariantCulture).PadLeft(Decimals, '0').TrimEnd('0');
        }
        // Both parts come from the absolute value, so -50 units print as "-0.5".
        return m_units.Sign < 0 ? "-" + text : text;
    }

    public override string ToString()
    {
        return GetValue();
    }

    public int CompareTo(BigDecimal other)
    {
        return m_units.CompareTo(other.m_units);
    }

    public override bool Equals(object obj)
    {
        return obj is BigDecimal other && m_units == other.m_units;
    }

    public override int GetHashCode()
    {
        return m_units.GetHashCode();
    }

    public static BigDecimal operator +(BigDecimal a, BigDecimal b) { return new BigDecimal(a.m_units + b.m_units); }
    public static BigDecimal operator -(BigDecimal a, BigDecimal b) { return new BigDecimal(a.m_units - b.m_units); }
    /// <summary>
    /// The product of two unit counts carries a factor of 10000, so dividing by 100 restores
    /// hundredths, truncating toward zero. For example, 1.5 * 2.25 gives 150 * 225 / 100 = 337
    /// units, which is 3.37.
    /// </summary>
    public static BigDecimal operator *(BigDecimal a, BigDecimal b) { return new BigDecimal(a.m_units * b.m_units / s_scale); }
    public static bool operator >(BigDecimal a, BigDecimal b) { return a.CompareTo(b) > 0; }
    public static bool operator <(BigDecimal a, BigDecimal b) { return a.CompareTo(b) < 0; }
    public static bool operator >=(BigDecimal a, BigDecimal b) { return a.CompareTo(b) >= 0; }
    public static bool operator <=(BigDecimal a, BigDecimal b) { return a.CompareTo(b) <= 0; }
    /// <summary>
    /// ReferenceEquals lets null == null hold and null compare unequal to any value without
    /// throwing.
    /// </summary>
    public static bool operator ==(BigDecimal a, BigDecimal b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
    public static bool operator !=(BigDecimal a, BigDecimal b) { return !(a == b); }
}

/// <summary>
/// Saves a BigDecimal as the string of its digits.
/// </summary>
public class BigDecimalJsonConverter : JsonConverter<BigDecimal>
{
    public override void WriteJson(JsonWriter writer, BigDecimal value, JsonSerializer serializer)
    {
        writer.WriteValue(value.GetValue());
    }

    public override BigDecimal ReadJson(JsonReader reader, Type objectType, BigDecimal existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        // The token's text is parsed, so a numeric JSON value is read as well as a string.
        return new BigDecimal(reader.Value.ToString());
    }
}
