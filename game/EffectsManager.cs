using System.Collections.Generic;

/// <summary>
/// keeps effect prefabs and finished effect players by effect name
/// </summary>
public static class EffectsManager
{
  public static readonly Dictionary<string, EffectPlayerBase> Prefabs = new Dictionary<string, EffectPlayerBase>();
  public static readonly Dictionary<string, List<EffectPlayerBase>> FreePlayers = new Dictionary<string, List<EffectPlayerBase>>();

  public static void AddEffectPrefab(EffectPlayerBase prefab)
  {
    Prefabs[prefab.EffectName] = prefab;
  }

  /// <summary>
  /// deactivates the player and keeps it under its effect name for reuse
  /// </summary>
  public static void FreeEffectPlayer(EffectPlayerBase player)
  {
    player.gameObject.SetActive(false);

    List<EffectPlayerBase> players;
    if (!FreePlayers.TryGetValue(player.EffectName, out players))
    {
      players = new List<EffectPlayerBase>();
      FreePlayers.Add(player.EffectName, players);
    }

    if (!players.Contains(player))
    {
      players.Add(player);
    }
  }
}
