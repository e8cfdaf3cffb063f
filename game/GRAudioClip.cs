using System;
using UnityEngine;

/// <summary>
/// holds a clip for the audio manager to play
/// </summary>
[Serializable]
public class GRAudioClip : IGRAudioClip
{
  public AudioClip Clip { get; set; }
}
