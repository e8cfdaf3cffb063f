using UnityEngine;

/// <summary>
/// a sound the audio manager can play
/// </summary>
public interface IGRAudioClip
{
  AudioClip Clip { get; }
}
