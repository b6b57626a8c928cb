using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens screens through the example's code and drives them by its touches, with PlayerPrefs in a
/// file of the tests' own, cleared before each test, and the scripts' static state put back.
/// </summary>
public abstract class ScreenTest : IDisposable
{
    protected readonly StringWriter Out = new StringWriter();
    protected GameScreen Screen;

    static ScreenTest()
    {
        Environment.SetEnvironmentVariable(PlayerPrefs.FileVariable, Path.Combine(Path.GetTempPath(), "garage-tests-" + Environment.ProcessId + ".txt"));
    }

    protected ScreenTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Engine.Exceptions.Clear();
        SceneManager.Loaded.Clear();
        IAP.paidForTests = false;
        IAP.purchasedForTests.Clear();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        BaseGarage.DealsFromGarage = false;
        RALVENIXGameConstants.GarageFromLevelSelect = RALVENIXGameConstants.GarageFromLevelEnd = RALVENIXGameConstants.GarageFromAcademy = false;
        RALVENIXGameConstants.curMode = RALVENIXGameConstants.ChapterMode.ACADEMY;
        RALVENIXGameConstants.gameState = GameStates.GAME_STATE_NONE;
        Console.SetOut(Out);
    }

    protected void Open(string screen)
    {
        Engine.Clear();
        Screen = Scenes.Open(screen, Out);
    }

    protected void Touch(params string[] lines)
    {
        foreach (var line in lines)
            Screen.Touch(line);
    }

    /// <summary>The last scene asked for, with " (additive)" after an additive load.</summary>
    protected static string LastLoad
    {
        get
        {
            var load = SceneManager.Loaded[SceneManager.Loaded.Count - 1];
            return load.Key + (load.Value == LoadSceneMode.Additive ? " (additive)" : "");
        }
    }

    public void Dispose()
    {
        Engine.Clear();
        Assert.Empty(Engine.Exceptions);
    }
}
