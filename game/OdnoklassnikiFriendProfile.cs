/// <summary>
/// Профиль друга из Одноклассников, передается в приглашении.
/// </summary>
public class OdnoklassnikiFriendProfile
{
}
