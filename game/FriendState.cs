/// <summary>
/// Состояние дружбы, по которому удаляются друзья.
/// </summary>
public enum FriendState
{
}
