public static class Utility
{
    static string[] units = { "K", "M", "B", "T" };

    /// <summary>
    /// Short text with one decimal cut off, not rounded: 750 gives "750", 2000 "2K", 2550 "2.5K",
    /// 50000000 "50M".
    /// </summary>
    public static string ToCompressed(long value)
    {
        if (value < 1000)
        {
            return value.ToString();
        }
        long divisor = 1000;
        int unit = 0;
        while (value / divisor >= 1000 && unit < units.Length - 1)
        {
            divisor *= 1000;
            unit++;
        }
        long whole = value / divisor;
        long tenth = (value % divisor) * 10 / divisor;
        return whole + (tenth > 0 ? "." + tenth : "") + units[unit];
    }
}
