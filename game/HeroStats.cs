/// <summary>
/// Характеристики героя.
/// </summary>
public class HeroStats
{
    public enum TalantId
    {
    }

    /// <summary>
    /// Виды свитков усиления, 0..3.
    /// </summary>
    public enum ScrollType
    {
        Attack = 0,
        Defence = 1,
        Health = 2,
        Luck = 3,
    }

    public int Energy;

    /// <summary>
    /// Бесплатный свиток усиления на следующую миссию.
    /// </summary>
    public ScrollType FreeBoost;

    public void HACK_AddEnergy(int amount)
    {
        Energy += amount;
    }
}
