/*
 * Tests the local ConnectionManager built by Scene.Connection: one live instance, A/B groups and
 * session counting, a counted loader, the saved auth type and guest id, delayed reward claims, one
 * claim of a kind at a time, and a ConnectionError answer for other commands. Every test starts
 * the connection through Start, which runs one engine frame after creating it. Restart stands for
 * a new game run: it destroys the connection, saves preferences and makes them reload from the
 * file. Protected members are reached by reflection.
 */
using System.Collections;
using System.Reflection;
using Connection;
using ConnectionLayer.ConnectionLocal;
using UnityEngine;
using Xunit;

public class ConnectionTests : SceneTest
{
    /// <summary>
    /// The single frame lets whatever the connection does on its first frame happen before the test
    /// checks it.
    /// </summary>
    private static LocalConnection Start()
    {
        var connection = Scene.Connection();
        EngineLoop.RunFrame();
        return connection;
    }

    /// <summary>Stops the running connection and starts another, reading the preferences file anew as a new run does.</summary>
    private static LocalConnection Restart()
    {
        // The running connection goes first; while it lives, a new one is refused, as the first
        // test shows.
        UnityEngine.Object.Destroy(ConnectionManager.Instance.ConnectionRoot);
        PlayerPrefs.Save();
        // Assigning FilePath to itself clears the cached values, so the next read comes from the
        // file just saved, as a fresh run would see it.
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        return Start();
    }

    private static void CallProtected(ConnectionManager connection, string method, params object[] arguments)
    {
        // A wrong method name gives null from GetMethod, and Invoke then throws
        // NullReferenceException.
        typeof(ConnectionManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(connection, arguments);
    }

    [Fact]
    public void StartKeepsOneConnectionRollsTheABGroupsAndCountsSessions()
    {
        var connection = Start();

        Assert.Same(connection, ConnectionManager.Instance);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.False(connection.FpsIndicatorRoot.activeSelf);
        Assert.False(connection.LoaderObject.activeSelf);
        Assert.Equal(2, connection.LoaderMeshRenderer.sortingOrder);
        Assert.Equal(ConnectionManager.AuthType.Guest, connection.CurrentAuthType);
        Assert.True(connection.GetABGroupValue(ConnectionManager.ABGroups.DefaultControlMode));
        Assert.False(connection.GetABGroupValue(ConnectionManager.ABGroups.AutoCreateHero));
        Assert.Equal(0, connection.CurrentSessionNum);

        // A second connection made while one lives has its root destroyed, so the implicit bool
        // gives false and Instance stays the first.
        var second = Scene.Connection();
        Assert.False(second.ConnectionRoot);
        Assert.Same(connection, ConnectionManager.Instance);

        // The session count is saved and read back, so the second run sees 1 after the first run's
        // 0.
        Assert.Equal(1, Restart().CurrentSessionNum);
    }

    [Fact]
    public void ControlModeIsSlideOnceTheFirstTutorialIsPassed()
    {
        // Marks the first tutorial passed before start, under the key TutorialManager builds from
        // its prefix and FirstStart.
        PlayerPrefs.SetInt("tutorial_passed_FirstStart", 1);
        var connection = Start();

        Assert.False(connection.GetABGroupValue(ConnectionManager.ABGroups.DefaultControlMode));
        Assert.False(connection.GetABGroupValue(ConnectionManager.ABGroups.SkipIntro));
        Assert.Equal(GamepadController.ControllMode.Slide, SettingsPopup.GetSavedControlMode());
    }

    [Fact]
    public void LoaderStaysShownUntilEveryShowIsHidden()
    {
        var connection = Start();
        // Two shows need two hides: after one hide the loader is still shown.
        connection.ShowLoader();
        connection.ShowLoader();
        connection.HideLoader();
        Assert.True(connection.IsInProgress);
        Assert.True(connection.LoaderObject.activeSelf);

        connection.HideLoader();
        Assert.False(connection.IsInProgress);
        Assert.False(connection.LoaderObject.activeSelf);

        // A hide with nothing shown logs an error containing "not shown"; a later show and hide
        // pair still ends with nothing in progress.
        connection.HideLoader();
        Assert.Contains("not shown", Errors);
        connection.ShowLoader();
        connection.HideLoader();
        Assert.False(connection.IsInProgress);
    }

    [Fact]
    public void SavedAuthTypeReloadsOnStartAndABFlagsReadBack()
    {
        PlayerPrefs.SetString("auth_type", "Odnoklassniki");
        PlayerPrefs.Save();
        Assert.True(Start().IsOdnoklassnikiLaunch());

        // A name that is no AuthType member gives Guest on the next run.
        PlayerPrefs.SetString("auth_type", "Unknown");
        var connection = Restart();
        Assert.Equal(ConnectionManager.AuthType.Guest, connection.CurrentAuthType);
        Assert.False(connection.IsOdnoklassnikiLaunch());

        connection.SetABGroupValue(ConnectionManager.ABGroups.SkipIntro, true);
        connection.SetABGroupValue(ConnectionManager.ABGroups.DefaultControlMode, false);
        Assert.True(connection.GetABGroupValue(ConnectionManager.ABGroups.SkipIntro));
        Assert.False(connection.GetABGroupValue(ConnectionManager.ABGroups.DefaultControlMode));
    }

    [Fact]
    public void SetGuestIdRefusesAnEmptyGuestIdAndAnyIdForAnotherAuthType()
    {
        var connection = Start();
        CallProtected(connection, "SetGuestId", "");
        Assert.Contains("can't set empty GuestId", Errors);

        CallProtected(connection, "SetGuestId", "guest-1");
        Assert.Equal("guest-1", PlayerPrefs.GetString("guest_id"));

        // Clearing sets the auth type to None, stored as the text "None", and empties the guest
        // id.
        CallProtected(connection, "ClearAuthSettings");
        Assert.Equal(ConnectionManager.AuthType.None, connection.CurrentAuthType);
        Assert.Equal("None", PlayerPrefs.GetString("auth_type"));
        Assert.Equal(string.Empty, PlayerPrefs.GetString("guest_id"));

        // With the auth type None, a guest id is refused as one that would be ignored, and the
        // stored id stays empty.
        CallProtected(connection, "SetGuestId", "guest-2");
        Assert.Contains("would be ignored", Errors);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("guest_id"));
    }

    [Fact]
    public void RewardClaimsGrantAfterTheLatencyAndSaveTheHero()
    {
        var connection = Start();
        PlayerInfo.ActiveHero = new HeroStats();
        ConnectionHandlerContext energy = null;
        ConnectionHandlerContext boost = null;
        // The ChartBoost and MyTarget claims run side by side and neither answers before a frame
        // runs, unlike two MyTarget claims in the next test.
        connection.ClaimChartBoostReward(new ClaimChartBoostRewardContext(Advertisements.RewardType.Energy, context => energy = context));
        connection.ClaimMyTargetReward(new ClaimMyTargetRewardContext(Advertisements.RewardType.Boost, context => boost = context));
        Assert.True(connection.IsInProgress);
        Assert.Null(energy);

        // After thirty frames the energy reward equals StatsDB.TapjoyEnergyAmount (5), and the
        // boost lands between 0 and 3.
        Scene.RunFrames(30);
        Assert.True(energy.Success);
        Assert.True(boost.Success);
        Assert.False(connection.IsInProgress);
        Assert.Equal(StatsDB.TapjoyEnergyAmount, PlayerInfo.ActiveHero.Energy);
        Assert.InRange((int)PlayerInfo.ActiveHero.FreeBoost, 0, 3);
        // Reloading from the file shows the hero energy was saved to disk; an unsaved key would
        // read 0, not 5.
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        Assert.Equal(StatsDB.TapjoyEnergyAmount, PlayerPrefs.GetInt("local_hero_energy"));
    }

    [Fact]
    public void ASecondClaimWhileOneRunsIsAlreadyInProgress()
    {
        var connection = Start();
        ConnectionHandlerContext first = null;
        ConnectionHandlerContext second = null;
        connection.ClaimMyTargetReward(new ClaimMyTargetRewardContext(Advertisements.RewardType.Energy, context => first = context));
        connection.ClaimMyTargetReward(new ClaimMyTargetRewardContext(Advertisements.RewardType.Energy, context => second = context));

        // The second MyTarget claim is answered at once with AlreadyInProgress; after the first
        // finishes, a new claim succeeds.
        Assert.False(second.Success);
        Assert.Equal(ErrorCode.AlreadyInProgress, second.ErrorCode);
        Scene.RunFrames(30);
        Assert.True(first.Success);
        connection.ClaimMyTargetReward(new ClaimMyTargetRewardContext(Advertisements.RewardType.Energy, context => second = context));
        Scene.RunFrames(30);
        Assert.True(second.Success);
    }

    /// <summary>
    /// Calls Finish from inside Process before its coroutine ends, to check that the callback still
    /// fires only once.
    /// </summary>
    private class SelfFinishingHandler : ConnectionLayer.CoroutineHandler<ClaimMyTargetRewardContext>
    {
        protected override IEnumerator Process(ClaimMyTargetRewardContext context)
        {
            context.Success = true;
            Finish(context);
            yield break;
        }
    }

    [Fact]
    public void AHandlerThatFinishesItselfAnswersOnce()
    {
        var connection = Start();
        var answers = 0;
        new SelfFinishingHandler().StartCoroutineHandler(connection, new ClaimMyTargetRewardContext(Advertisements.RewardType.Energy, context => answers++));
        Scene.RunFrames(2);

        Assert.Equal(1, answers);
        Assert.False(connection.IsInProgress);
    }

    [Fact]
    public void OtherCommandsAnswerConnectionError()
    {
        ConnectionHandlerContext answer = null;
        // RegisterGuest answers before any frame runs, with ConnectionError.
        Start().RegisterGuest(new RegisterGuestContext(context => answer = context));

        Assert.False(answer.Success);
        Assert.Equal(ErrorCode.ConnectionError, answer.ErrorCode);
    }
}
