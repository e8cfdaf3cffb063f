/*
 * Tests pooled effect players. An explosion goes back to EffectsManager's free pool inactive once
 * its particle system dies. A hit-crit overlay follows the main camera and, with an Animator, ends
 * the frame after its animation finishes. playSoundEffect gives a clip's length only when an
 * AudioManager exists.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    [Fact]
    public void AnExplosionGoesBackToTheCacheInactiveWhenItsParticlesDie()
    {
        var prefab = Scene.Prefab<BurningUnitExplosionEffect>("Explosion");
        // Instantiate copies this public duration field into the clone; its 0.2 seconds of
        // particles are expected to be over after six more frames.
        prefab.gameObject.AddComponent<ParticleSystem>().duration = 0.2f;
        prefab.AddToCache();
        Assert.Same(prefab, EffectsManager.Prefabs["BurningUnitExplosionEffect"]);

        var explosion = Object.Instantiate(prefab);
        explosion.gameObject.SetActive(true);
        explosion.Initialize(null);
        EngineLoop.RunFrame();
        Assert.True(explosion.gameObject.activeSelf);

        Scene.RunFrames(6);
        Assert.False(explosion.gameObject.activeSelf);
        Assert.Contains(explosion, EffectsManager.FreePlayers[explosion.EffectName]);
    }

    [Fact]
    public void ACritOverlayFollowsTheCameraAndEndsWithItsAnimation()
    {
        var camera = Scene.Camera();
        var prefab = Scene.Prefab<HitCritScreenEffectPlayer>("HitCrit");
        prefab.transform.localPosition = new Vector3(0, 1, 5);
        var plain = Object.Instantiate(prefab);
        prefab.gameObject.AddComponent<Animator>();
        var overlay = Object.Instantiate(prefab);
        foreach (var effect in new[] { plain, overlay })
        {
            effect.gameObject.SetActive(true);
            effect.Initialize(null);
        }

        Assert.Equal(new[] { "PlayEffect" }, overlay.GetComponent<Animator>().Triggers);
        camera.transform.localPosition = new Vector3(2, 0, -1);
        EngineLoop.RunFrame();
        // The effect keeps its prefab offset (0, 1, 5) from the camera: a camera at (2, 0, -1)
        // gives (2, 1, 4), with or without an Animator.
        Assert.Equal(new Vector3(2, 1, 4), overlay.transform.localPosition);
        Assert.Equal(new Vector3(2, 1, 4), plain.transform.localPosition);

        // The overlay is deactivated and put in the free pool only on the next frame.
        overlay.gameObject.SendMessage("onAnimationFinished");
        Assert.True(overlay.gameObject.activeSelf);
        EngineLoop.RunFrame();
        Assert.False(overlay.gameObject.activeSelf);
        Assert.Contains(overlay, EffectsManager.FreePlayers[overlay.EffectName]);
        Object.Destroy(plain.gameObject);
    }

    [Fact]
    public void SoundLengthComesFromTheAudioManagerAndIsZeroWithoutSoundOrManager()
    {
        var effect = Scene.Prefab<HitCritScreenEffectPlayer>("HitCrit");
        var sound = new GRAudioClip { Clip = AudioClip.Create("hit", 22050, 1, 44100, false) };
        if (AudioManager.Instance)
        {
            Object.Destroy(AudioManager.Instance.gameObject);
        }

        // Without an AudioManager the length is 0; with one, 22050 samples at 44100 Hz give 0.5
        // seconds; a null clip gives 0.
        Assert.Equal(0, effect.playSoundEffect(sound));
        var audio = Scene.Audio();
        Assert.Equal(0.5f, effect.playSoundEffect(sound));
        Assert.Equal(0, effect.playSoundEffect((IGRAudioClip)null));
        Object.Destroy(audio.gameObject);
    }
}
