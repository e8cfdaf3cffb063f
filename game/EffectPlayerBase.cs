using System.Collections;

using UnityEngine;

/// <summary>
/// simple base for effect player component
/// provides methods for effect play and cache preload
/// components deliver an EffectParamsBase object for the effect player to handle
/// </summary>
public abstract class EffectPlayerBase : MonoBehaviourExt
{
  public class EffectParamsBase
  {
  }

  public virtual void AddToCache()
  {
    EffectsManager.AddEffectPrefab(this);
  }

  public virtual string EffectName
  {
    // defaults to the class name, so each subclass is cached under its own name
    get { return GetType().Name; }
  }

  public void Initialize(EffectParamsBase prms)
  {    
    var animator = gameObject.GetComponent<Animator>();

    // effects with no Animator skip the trigger and still run InitializeInternal
    if (animator)
      animator.SetTrigger("PlayEffect");

    InitializeInternal(prms);
  }

  protected virtual void InitializeInternal(EffectParamsBase prms)
  {
  }

  protected virtual void onEffectDone()
  {
    // started by name, so the coroutine must keep the name DieAtEndOfFrame
    StartCoroutine("DieAtEndOfFrame");
  }

  IEnumerator DieAtEndOfFrame()
  {
    // waiting lets this frame finish rendering before the player goes back to the cache
    yield return new WaitForEndOfFrame();
    EffectsManager.FreeEffectPlayer(this);
  }

  public float playSoundEffect(GRAudioClip sound)
  {
    return playSoundEffect((IGRAudioClip)sound);
  }

  /// <summary>
  /// returns 0 when there is no sound or no audio manager, otherwise what the audio manager returns
  /// </summary>
  public float playSoundEffect(IGRAudioClip sound)
  {
    if (sound == null)
    {
      return 0.0f;
    }

    if (AudioManager.Instance)
    {
      return AudioManager.Instance.PlayEffect(sound);
    }

    return 0.0f;
  }
}
