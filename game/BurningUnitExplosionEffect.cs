using UnityEngine;

/// <summary>
/// explosion of a burning unit, finished when its particle system stops
/// </summary>
public class BurningUnitExplosionEffect : ParticlesEffectBase
{
  protected void Update()
  {
    // once the root particle system and its children have stopped, the effect returns itself to
    // the cache
    if (!RootSystem.IsAlive())
    {
      onEffectDone();
    }
  }
}
