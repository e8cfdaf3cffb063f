/*
 * Screen hit effect that follows the main camera and frees itself through onEffectDone when its
 * animation finishes.
 */
using UnityEngine;

public class HitCritScreenEffectPlayer : EffectPlayerBase
{
  protected override void InitializeInternal(EffectParamsBase prms)
  {
    initialCameraPosition = Camera.main.transform.position;
    initialSpritePosition = transform.localPosition;
  }
  private void Update()
  {
    // Adds the camera's movement since initialization to the sprite's start position, so a camera
    // move of +2 on x shifts the sprite +2 on x.
    transform.localPosition =
      initialSpritePosition + (Camera.main.transform.position - initialCameraPosition);
  }
  void onAnimationFinished()
  {
    onEffectDone();
  }

  private Vector3 initialCameraPosition = Vector3.zero;
  private Vector3 initialSpritePosition = Vector3.zero;
}
