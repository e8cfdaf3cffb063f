/// <summary>
/// Данные игрока; ActiveHero - активный герой, новый, пока вход не задаст другого.
/// </summary>
public class PlayerInfo
{
    public enum HeroId
    {
    }

    public static HeroStats ActiveHero { get; set; } = new HeroStats();
}
