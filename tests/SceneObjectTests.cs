/*
 * Tests scene components through the SceneTest fixture: speech bubbles in a character's slots, a
 * controller missing its references, the camera's click handler and the download indicator. Each
 * test builds objects through Scene, calls their public methods, and may advance frames with
 * Scene.RunFrames to see timed changes. The error test reads what the fixture captured from
 * Console.Error.
 */
using System;
using Gameplay.Scripts.Bubbles;
using UnityEngine;
using Xunit;

public class SceneObjectTests : SceneTest
{
    /// <summary>
    /// Slots are looked up by child order under BabbleSlotsParent, so index 0 is the first child.
    /// </summary>
    private static BabbleSlot Slot(CharacterBabblesController character, int index)
    {
        return character.BabbleSlotsParent.transform.GetChild(index).GetComponent<BabbleSlot>();
    }

    [Fact]
    public void SayShowsTheBubbleInTheFirstFreeSlotTiltedWithinItsAngles()
    {
        var character = Scene.Character();
        var slot = Slot(character, 1);
        // Filling slot 0 first makes slot 1 the first free one, which Say must pick.
        Slot(character, 0).ShowBabble(character.Profiler.Block, CharacterBabble.Block);
        character.Say(CharacterBabble.Crit);

        var babble = slot.ActiveBabble;
        Assert.Equal("Crit(Clone)", babble.gameObject.name);
        Assert.True(babble.IsActive);
        Assert.Equal(slot.transform.position, babble.transform.position);
        // A rotation of angle θ about z has quaternion z = sin(θ/2), so 2·asin(z) gives θ in
        // radians; dividing by Deg2Rad gives degrees. The 0.01 margin allows for float rounding.
        var tilt = 2 * Math.Asin(babble.transform.localRotation.z) / Mathf.Deg2Rad;
        Assert.InRange(tilt, slot.NegativeDeflectionAngle - 0.01, slot.DeflectionAngle + 0.01);

        // 50 frames is enough for the bubble to hide and free its slot.
        Scene.RunFrames(50);
        Assert.False(babble.IsActive);
        Assert.False(slot.Using);
    }

    [Fact]
    public void AThirdBubbleWithBothSlotsBusyShowsNowhereAndAFreedSlotReusesItsInstance()
    {
        var character = Scene.Character();
        character.Say(CharacterBabble.Crit);
        character.Say(CharacterBabble.Block);
        var crit = Slot(character, 0).ActiveBabble;
        // With both slots busy, Dodge replaces neither bubble.
        character.Say(CharacterBabble.Dodge);
        Assert.Same(crit, Slot(character, 0).ActiveBabble);
        Assert.Equal("Block(Clone)", Slot(character, 1).ActiveBabble.gameObject.name);

        Scene.RunFrames(50);
        character.Say(CharacterBabble.Crit);
        // The freed slot shows the same Crit instance again instead of a new clone.
        Assert.Same(crit, Slot(character, 0).ActiveBabble);
        Assert.True(crit.IsActive);
    }

    [Fact]
    public void AControllerWithoutProfilerOrSlotsParentLogsErrors()
    {
        Scene.Prefab<CharacterBabblesController>("Unset").gameObject.SetActive(true);

        Assert.Contains("'Profiler'", Errors);
        Assert.Contains("'BabbleSlots'", Errors);
    }

    [Fact]
    public void ClicksStopAndPlayTheCameraAnimation()
    {
        var camera = Scene.Camera();
        Assert.True(camera.camAnim.isPlaying);

        // A direct call returns false and stops the animation; the message below starts it again.
        Assert.False(camera.OnMouseDown());
        Assert.False(camera.camAnim.isPlaying);
        camera.gameObject.SendMessage("OnMouseDown");
        Assert.True(camera.camAnim.isPlaying);
    }

    [Fact]
    public void DownloadIndicatorShowsClampedProgressAndHides()
    {
        var indicator = Scene.DownloadingIndicator();
        indicator.ShowProgress(true, 1.5f, "Downloading");
        Assert.True(indicator.gameObject.activeSelf);
        // A progress of 1.5 is shown as the bar's value of 1.
        Assert.Equal(1f, indicator.ProgressBar.value);
        Assert.Equal("Downloading", indicator.DownloadingHint.text);

        indicator.ShowProgress(false);
        Assert.False(indicator.gameObject.activeSelf);
    }
}
