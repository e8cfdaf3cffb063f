/// <summary>
/// Профиль друга, передается в командах друзей.
/// </summary>
public class FriendProfile
{
}
