/*
 * Drives the game's scripts the way the engine would, one section per area, and prints the state
 * each step leaves. The areas are the connection singleton and its loader, ad reward claims and a
 * server command on LocalConnection, pooled effects and sound, speech bubbles, the camera click
 * toggle, the download indicator, and operation controls with a state. Objects come from Scene and
 * frames from EngineLoop.RunFrame, and anything that depends on time, Update or coroutines is read
 * only after frames have run. PlayerInfo.ActiveHero and EffectsManager's dictionaries are static,
 * so their values carry from one section to the next.
 */
using System;
using System.Collections;
using Common.Operations;
using Common.States;
using Connection;
using Gameplay.Scripts.Bubbles;
using UnityEngine;

// The host's part: builds the scene's objects, runs frames, delivers clicks and animation events,
// and prints what the game's scripts did.

Console.WriteLine("== connection start");
var connection = Scene.Connection();
// One frame runs before the values are read, so anything done on the first frame rather than on
// activation shows in the printout.
EngineLoop.RunFrame();
Console.WriteLine("instance: {0}, auth type: {1}, A/B values: {2} (control mode commandpad: {3}, auto-create hero: {4}, skip intro: {5}), session number: {6}",
    ConnectionManager.Instance == connection, connection.CurrentAuthType, connection.ABValues,
    connection.GetABGroupValue(ConnectionManager.ABGroups.DefaultControlMode),
    connection.GetABGroupValue(ConnectionManager.ABGroups.AutoCreateHero),
    connection.GetABGroupValue(ConnectionManager.ABGroups.SkipIntro), connection.CurrentSessionNum);
Console.WriteLine("loader shown: {0} (sorting order {1}), FPS root shown: {2}, screen sleep timeout: {3}, vSync: {4}",
    connection.LoaderObject.activeSelf, connection.LoaderMeshRenderer.sortingOrder, connection.FpsIndicatorRoot.activeSelf,
    Screen.sleepTimeout, QualitySettings.vSyncCount);
// A destroyed Unity object converts to false, so the negated check on the next line prints true
// when this second root was destroyed.
var second = Scene.Connection();
Console.WriteLine("a second connection root is destroyed: {0}", !second.ConnectionRoot);

Console.WriteLine("== server-wait loader");
// Two shows followed by single hides check whether the loader counts nested requests; the third
// HideLoader, with none left, checks a hide that has no matching show.
connection.ShowLoader();
connection.ShowLoader();
connection.HideLoader();
Console.WriteLine("shown twice, hidden once: in progress {0}, loader shown {1}", connection.IsInProgress, connection.LoaderObject.activeSelf);
connection.HideLoader();
Console.WriteLine("hidden again: in progress {0}, loader shown {1}", connection.IsInProgress, connection.LoaderObject.activeSelf);
connection.HideLoader();

Console.WriteLine("== reward claims");
// Used as every context's finish handler; it reads the static active hero, so each line shows the
// hero after that claim, with FreeBoost printed both as its name and as its number.
Action<ConnectionHandlerContext> print = context => Console.WriteLine("{0}: success {1}, error {2}; energy {3}, free boost {4} ({5})",
    context.GetType().Name, context.Success, context.ErrorCode, PlayerInfo.ActiveHero.Energy,
    PlayerInfo.ActiveHero.FreeBoost, (int)PlayerInfo.ActiveHero.FreeBoost);
Console.WriteLine("energy {0}, TapjoyEnergyAmount {1}", PlayerInfo.ActiveHero.Energy, StatsDB.TapjoyEnergyAmount);
// LocalConnection hands both claims to handler objects that start coroutines on the connection, so
// their results arrive only as frames run; the third claim is issued while the first two are
// pending, and 30 frames then let them finish.
connection.ClaimChartBoostReward(new ClaimChartBoostRewardContext(Advertisements.RewardType.Energy, print));
connection.ClaimMyTargetReward(new ClaimMyTargetRewardContext(Advertisements.RewardType.Boost, print));
Console.WriteLine("loader shown while the claims run: {0}", connection.IsInProgress);
connection.ClaimChartBoostReward(new ClaimChartBoostRewardContext(Advertisements.RewardType.Energy, print));
Scene.RunFrames(30);
Console.WriteLine("loader shown after: {0}", connection.IsInProgress);

Console.WriteLine("== another server command");
// BuyItem is answered by AnswerNoServer within the call, so print runs before this line returns
// and no frames are needed.
connection.BuyItem(new BuyItemContext(print));

Console.WriteLine("== effects and sound");
var camera = Scene.Camera();
var explosionPrefab = Scene.Prefab<BurningUnitExplosionEffect>("Explosion");
// A half-second particle duration; the loop below stops at 100 frames so it ends even if the
// explosion never deactivates itself.
explosionPrefab.gameObject.AddComponent<ParticleSystem>().duration = 0.5f;
explosionPrefab.AddToCache();
var critPrefab = Scene.Prefab<HitCritScreenEffectPlayer>("HitCrit");
critPrefab.gameObject.AddComponent<Animator>();
critPrefab.transform.localPosition = new Vector3(0, 1, 5);
critPrefab.AddToCache();
// EffectsManager.Prefabs is keyed by EffectName, so this shows which names are registered after
// the two AddToCache calls.
Console.WriteLine("cached prefabs: {0}", string.Join(", ", EffectsManager.Prefabs.Keys));

var explosion = UnityEngine.Object.Instantiate(explosionPrefab);
explosion.gameObject.SetActive(true);
explosion.Initialize(new EffectPlayerBase.EffectParamsBase());
var frames = 0;
for (; explosion.gameObject.activeSelf && frames < 100; frames++)
{
    EngineLoop.RunFrame();
}

// EffectsManager.FreeEffectPlayer deactivates a player and lists it under its EffectName, so these
// two values show whether the effect returned itself to the pool.
Console.WriteLine("explosion ended after {0} frames: shown {1}, in the cache {2}", frames, explosion.gameObject.activeSelf,
    EffectsManager.FreePlayers[explosion.EffectName].Contains(explosion));

var crit = UnityEngine.Object.Instantiate(critPrefab);
crit.gameObject.SetActive(true);
crit.Initialize(null);
Console.WriteLine("crit overlay triggers: {0}; at {1}", string.Join(", ", crit.GetComponent<Animator>().Triggers), crit.transform.localPosition);
// The camera moves and one frame runs, to show whether the overlay keeps its place relative to the
// camera.
camera.transform.localPosition = new Vector3(2, 0, -1);
EngineLoop.RunFrame();
Console.WriteLine("camera moved to {0}: overlay at {1}", camera.transform.position, crit.transform.localPosition);
// SendMessage calls a method of that name on the object's components, as the engine does for an
// animation event.
crit.gameObject.SendMessage("onAnimationFinished");
EngineLoop.RunFrame();
Console.WriteLine("animation finished: overlay shown {0}, in the cache {1}", crit.gameObject.activeSelf,
    EffectsManager.FreePlayers[crit.EffectName].Contains(crit));

// This call comes before Scene.Audio creates the AudioManager whose Awake sets
// AudioManager.Instance.
Console.WriteLine("sound with no AudioManager: {0}", explosion.playSoundEffect(new GRAudioClip()));
Scene.Audio();
// 33075 samples at 44100 Hz give a clip of 33075 / 44100 = 0.75 seconds, the length
// AudioManager.PlayEffect returns.
var hit = new GRAudioClip { Clip = AudioClip.Create("hit", 33075, 1, 44100, false) };
Console.WriteLine("sound length: {0}, no sound: {1}", explosion.playSoundEffect(hit), explosion.playSoundEffect((GRAudioClip)null));

Console.WriteLine("== speech bubbles");
var character = Scene.Character();
var parent = character.BabbleSlotsParent.transform;
var slots = new[] { parent.GetChild(0).GetComponent<BabbleSlot>(), parent.GetChild(1).GetComponent<BabbleSlot>() };
// Three bubbles for two slots: the printout shows where the first two landed and whether the third
// found a slot.
character.Say(CharacterBabble.Crit);
character.Say(CharacterBabble.Block);
character.Say(CharacterBabble.Dodge);
foreach (var slot in slots)
{
    var rotation = slot.ActiveBabble.transform.localRotation;
    // For a rotation about z alone, rotation.z is sin(θ/2), so 2·asin(z) gives θ in radians, and
    // dividing by Deg2Rad turns it into degrees; for example z 0.2588 gives 0.5236 rad, about 30
    // degrees.
    Console.WriteLine("{0}: {1} at {2}, tilted {3:F1} degrees (within {4}..{5})", slot.gameObject.name, slot.ActiveBabble.gameObject.name,
        slot.ActiveBabble.transform.position, 2 * Math.Asin(rotation.z) / Mathf.Deg2Rad, slot.NegativeDeflectionAngle, slot.DeflectionAngle);
}

Console.WriteLine("the third bubble (Dodge) shows nowhere: slots in use {0}, {1}", slots[0].Using, slots[1].Using);
// Babble hides itself once Time.time reaches its start time plus ShowTime (1.5 s unless changed),
// so these frames give the bubbles time to pass that point.
Scene.RunFrames(60);
Console.WriteLine("after the show time: slots in use {0}, {1}", slots[0].Using, slots[1].Using);
// An object with CharacterBabblesController but neither Profiler nor BabbleSlotsParent set is
// activated, to show how it copes with unset fields.
Scene.Prefab<CharacterBabblesController>("Unset").gameObject.SetActive(true);

Console.WriteLine("== camera toggle");
// Each click is delivered as the engine's OnMouseDown message; two clicks show whether the camera
// animation toggles.
camera.gameObject.SendMessage("OnMouseDown");
Console.WriteLine("click: camera animation playing {0}", camera.camAnim.isPlaying);
camera.gameObject.SendMessage("OnMouseDown");
Console.WriteLine("click: camera animation playing {0}", camera.camAnim.isPlaying);

Console.WriteLine("== download indicator");
var indicator = Scene.DownloadingIndicator();
foreach (var progress in new[] { 1.5f, 0.4f })
{
    indicator.ShowProgress(true, progress, "Downloading");
    Console.WriteLine("progress {0}: shown {1}, bar {2}, hint '{3}'", progress, indicator.gameObject.activeSelf, indicator.ProgressBar.value, indicator.DownloadingHint.text);
}

indicator.ShowProgress(false);
Console.WriteLine("hidden: shown {0}", indicator.gameObject.activeSelf);

Console.WriteLine("== operations and states");
var operation = OperationsManager.GetNew();
var group = OperationsManager.GetMultiple();
var first = OperationsManager.GetNew();
var last = OperationsManager.GetNew();
// MultipleOperationControl.Add checks completion at once, so the group stays unfinished only while
// first or last is still open.
group.Add(first);
group.Add(last);
// The connection only hosts the coroutine; Wait resumes as frames run and prints when the group
// finishes.
connection.StartCoroutine(Wait(group));
Console.WriteLine("started: any active {0}", OperationsManager.AnyActive());
// Ending operation and first still leaves last open, so the group keeps waiting on it.
operation.OnOperationEnd();
first.OnOperationEnd();
EngineLoop.RunFrame();
Console.WriteLine("one of the group left: any active {0}, group finished {1}", OperationsManager.AnyActive(), group.Finished);
// Once last ends, the group sets Finished, and the following frame lets the WaitFinish loop in
// Wait see it and return.
last.OnOperationEnd();
EngineLoop.RunFrame();
Console.WriteLine("all ended: any active {0}; Empty finished {1}", OperationsManager.AnyActive(), OperationsManager.Empty.Finished);

var emptyState = new EmptyState();
var work = emptyState.DoWork();
var steps = 0;
// The step cap keeps an enumerator that never ends from hanging the program.
while (steps < 1000 && work.MoveNext())
{
    steps++;
}

Console.WriteLine("EmptyState: still working after {0} steps, next state {1}", steps, emptyState.NextGameState == null ? "none" : "set");

static IEnumerator Wait(IUserOperationControl group)
{
    // Yielding an IEnumerator inside a coroutine runs it as a nested coroutine, so this line waits
    // until WaitFinish ends.
    yield return group.WaitFinish();
    Console.WriteLine("the group's user stopped waiting");
}
