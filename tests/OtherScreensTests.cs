/*
 * Tests the instructor picker, the level buttons built from stored progress, and the settings
 * helpers for daily rewards, gameplay buckets, review prompts and tilt sensitivity. Each test
 * opens a screen through ScreenTest, drives it with touches, and then checks components, static
 * constants or printed output. Settings helpers are checked by reading their value back from what
 * the example prints to Out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OtherScreensTests : ScreenTest
{
    static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    /// <summary>Calls a settings method through the example and gives what it printed as the result.</summary>
    string Call(string line)
    {
        Touch(line);
        string output = Out.ToString();
        // LastIndexOf skips the output of earlier calls. For example, "GetGameplays returns
        // 20\r\n" gives "20" once the text is cut at the newline and the '\r' is trimmed.
        int at = output.LastIndexOf(" returns ") + " returns ".Length;
        return output.Substring(at, output.IndexOf('\n', at) - at).TrimEnd('\r');
    }

    [Fact]
    public void PickingAnInstructor()
    {
        Open("instructor");
        var picker = Find<SelectInstructor>();
        Assert.False(picker.ContinueCharacterSelection.interactable);
        Assert.Equal(0.25f, picker.ContinueBtnText.color.a);
        Touch("Beckie");
        Assert.Equal("Beckie", RALVENIXGameConstants.CurrentlyChosenCharacter);
        // Beckie is the third of the four ticks, so only her tick is shown.
        Assert.Equal(new[] { false, false, true, false }, picker.Chosen_CharacterTick.Select(t => t.activeSelf));
        Assert.True(picker.ContinueCharacterSelection.interactable);
        Assert.Equal(1f, picker.ContinueBtnText.color.a);
        Assert.Equal(new[] { "Beckie" }, UIManager.ui.Characters.Where(c => c.activeSelf).Select(c => c.name));

        // Reopening the screen checks that the choice and the enabled Continue button carry over
        // to a new picker.
        Open("instructor");
        picker = Find<SelectInstructor>();
        Assert.Equal(new[] { false, false, true, false }, picker.Chosen_CharacterTick.Select(t => t.activeSelf));
        Assert.True(picker.ContinueCharacterSelection.interactable);
    }

    [Fact]
    public void LevelButtonsFollowTheStoredProgress()
    {
        // With these values, level 1 shows three stars and level 2 shows one. Level 3 pulses with
        // "pingpong", and level 4, which has no key, is locked and not interactable.
        PlayerPrefs.SetInt("Level1", 4);
        PlayerPrefs.SetInt("Level2", 2);
        PlayerPrefs.SetInt("Level3", 1);
        Open("levels");
        var levels = GameScreen.All(Screen.root).Select(go => go.GetComponent<SelectLevelButtons>()).Where(l => l != null).ToArray();
        string[] Stars(SelectLevelButtons level)
        {
            return new[] { level.star1, level.star2, level.star3 }.Select(s => s.gameObject.activeSelf ? s.sprite.name : "hidden").ToArray();
        }
        Assert.Equal(new[] { "star", "star", "star" }, Stars(levels[0]));
        Assert.Equal(new[] { "star", "noStar", "noStar" }, Stars(levels[1]));
        Assert.Null(levels[1].GetComponent<Animator>().state);
        Assert.Equal("pingpong", levels[2].GetComponent<Animator>().state);
        Assert.Equal(new[] { "hidden", "hidden", "hidden" }, Stars(levels[3]));
        Assert.True(levels[3].locksprite.activeSelf && !levels[2].locksprite.activeSelf);
        Assert.False(levels[3].GetComponent<Button>().interactable);

        // A touch on locked level 4 loads nothing. A touch on level 3 loads the Loading scene
        // additively.
        Touch("4");
        Assert.Empty(SceneManager.Loaded);
        Touch("3");
        Assert.Equal("Loading (additive)", LastLoad);
    }

    [Fact]
    public void DailyRewardsComeFromTheListOrTheStoredOverride()
    {
        Open("settings");
        Assert.Equal("car:Dodge_Charger", Call("GetDailyReward 2"));
        Assert.Equal("coins:1200", Call("GetDailyRewardAlternate 2"));
        // The overrides are pipe-separated lists, and index 2 picks the third entry instead of the
        // built-in list.
        PlayerPrefs.SetString("DailyRewards", "coins:1|coins:2|coins:3");
        PlayerPrefs.SetString("DailyRewardsAlternate", "coins:7|coins:8|coins:9");
        Assert.Equal("coins:3", Call("GetDailyReward 2"));
        Assert.Equal("coins:9", Call("GetDailyRewardAlternate 2"));
    }

    [Fact]
    public void GameplaysFallIntoBucketsOfTen()
    {
        Open("settings");
        // Counts round up to the next ten, so 11 gives "20". Anything above 60 gives "61+".
        foreach (var (plays, bucket) in new[] { (10, "10"), (11, "20"), (60, "60"), (61, "61+") })
        {
            RALVENIXGameConstants.GamePlayCounter = plays;
            Assert.Equal(bucket, Call("GetGameplays"));
        }
    }

    [Fact]
    public void ReviewIsAskedEveryThirdPlayWithThreeStarsAtMostThreeTimes()
    {
        Open("settings");
        // Two-star results never ask for a review.
        Assert.All(Enumerable.Range(0, 3).Select(_ => Call("AskForReview 2")), answer => Assert.Equal("False", answer));
        var answers = Enumerable.Range(0, 12).Select(_ => Call("AskForReview 3")).ToArray();
        // Of twelve three-star results, only calls 0, 3 and 6 ask. Call 9 does not, because the
        // asked counter has reached three.
        Assert.Equal(new[] { 0, 3, 6 }, Enumerable.Range(0, 12).Where(i => answers[i] == "True"));
        Assert.Equal(3, RALVENIXGameConstants.AskedForReviewCounter);
    }

    [Fact]
    public void StartReadsTheTiltSensitivityOfTheCurrentCar()
    {
        PlayerPrefs.SetString("CurrentCar", "Beetle");
        PlayerPrefs.SetFloat("sensitivityBeetle", 5f);
        // The key for another car is set too, to show that only the current car's sensitivity is
        // read.
        PlayerPrefs.SetFloat("sensitivityBmw_M6_GT3", 2f);
        Open("settings");
        Assert.Equal(5, RALVENIXGameConstants.tiltSensitivity);
    }
}
