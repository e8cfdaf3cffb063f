using UnityEngine;

/// <summary>
/// base for effects made of particles, RootSystem is the particle system on the effect's object
/// </summary>
public abstract class ParticlesEffectBase : EffectPlayerBase
{
  public ParticleSystem RootSystem
  {
    get { return GetComponent<ParticleSystem>(); }
  }
}
