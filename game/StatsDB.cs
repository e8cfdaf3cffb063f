/// <summary>
/// Балансные значения.
/// </summary>
public static class StatsDB
{
    /// <summary>
    /// Энергия за просмотр рекламы.
    /// </summary>
    public static int TapjoyEnergyAmount = 5;
}
