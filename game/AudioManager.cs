using UnityEngine;

/// <summary>
/// singleton that plays sounds through the AudioSource on its object
/// </summary>
public class AudioManager : MonoBehaviour
{
  public static AudioManager Instance { get; private set; }

  protected void Awake()
  {
    Instance = this;
  }

  /// <summary>
  /// plays the sound once and returns its length in seconds
  /// </summary>
  public float PlayEffect(IGRAudioClip sound)
  {
    GetComponent<AudioSource>().PlayOneShot(sound.Clip);
    return sound.Clip.length;
  }
}
