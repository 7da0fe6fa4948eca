/*
 * Drives a Game through scripted commands such as "click <object> <handler>" or "wait <seconds>"
 * and checks the returned text for scene numbers, displayed text, sounds, animations and objects,
 * covering the flow from start menu through levels to the ending. Each Do call returns the output
 * produced by its commands. Level progress lives in the static DifferentLevel fields, which the
 * Game constructor's mission and lost arguments set up.
 */
using System.Linq;
using Xunit;

/// <summary>The story around play: menu, loading, result screens, dialogue, pause, ending, sounds and panels.</summary>
public class StoryTests
{
    [Fact]
    public void StartMenuStartsTheLoadingSceneAndExitEndsTheProgram()
    {
        var game = new Game();
        Assert.StartsWith("scene 0", game.Do("show"));
        Assert.StartsWith("scene 1", game.Do("click StartButton Go_To_Loading"));
        // A second Game is used so that exiting is checked on a fresh start menu rather than after
        // loading.
        var other = new Game();
        other.Do("click StartButton Exit_Game");
        Assert.True(other.Ended);
    }

    [Fact]
    public void LoadingShowsTheIntroWhoseButtonPlaysTheKeySoundAndFadesIntoTheLevel()
    {
        var game = new Game(mission: 3);
        // Mission index 3 shows its clone as Mission3(Clone) with the text "Mission 4".
        Assert.Contains("text Mission3(Clone): Mission 4", game.Do("click StartButton Go_To_Loading"));
        string fading = game.Do("click GoButton Go_To_Game");
        Assert.Contains("sound GameManager: keyDown", fading);
        Assert.Contains("animation Mask: fade", fading);
        // The intro clone must already be gone while the fade is still running.
        Assert.DoesNotContain("Mission3(Clone)", fading);
        // The scene switch falls between 0.9 and 1.1 seconds after the Go click: scene 1 is still
        // shown at 0.9 and scene 5 by 1.1.
        Assert.StartsWith("scene 1", game.Do("wait 0.9"));
        Assert.StartsWith("scene 5", game.Do("wait 0.2"));
    }

    [Fact]
    public void AfterTheSixthLevelTheEndingIsHappyWithNoLostLevelAndBackToStartResets()
    {
        var game = new Game(mission: 6);
        // With mission 6, loading leads to ending scene 8 instead of a level intro.
        string ending = game.Do("click StartButton Go_To_Loading", "wait 0.1");
        Assert.StartsWith("scene 8", ending);
        Assert.Contains("text HappyTag: Happy ending", ending);
        Assert.Contains("text HappyContent: Everyone made it home.", ending);
        Assert.Contains("animation HappyContent: Show", ending);
        Assert.DoesNotContain("BadTag", ending);
        Assert.StartsWith("scene 0", game.Do("click EndManager ReturnZero"));
        // Returning to the start resets both the static level index and the loss count to zero.
        Assert.Equal((0, 0), (DifferentLevel.levelIndex, DifferentLevel.lose));
    }

    [Fact]
    public void TheEndingIsSadAfterALostLevel()
    {
        // A single recorded loss is enough to turn the ending sad.
        var game = new Game(mission: 6, lost: 1);
        string ending = game.Do("click StartButton Go_To_Loading", "wait 0.1");
        Assert.Contains("text BadTag: Sad ending", ending);
        Assert.Contains("text BadContent: Nobody came back.", ending);
        Assert.DoesNotContain("Happy", ending);
    }

    [Fact]
    public void ALostLevelCanBeReplayedOrGoneOnFromCountingTheLoss()
    {
        var game = new Game(mission: 3);
        game.EnterLevel();
        game.Grow(4);
        string lost = game.Coil();
        Assert.Contains("text Lose: Replay or go on", lost);
        // The result panel replaces the play zone.
        Assert.DoesNotContain("PlayZone", lost);
        Assert.Contains("sound Main Camera: puzzleFailed", lost);
        string again = game.Do("click ResultObject DefeatGame_Replay");
        Assert.StartsWith("scene 5", again);
        Assert.DoesNotContain("Lose", again);
        // Replay restarts the level with a two-segment snake, not the grown one.
        Assert.Equal(2, game.Snake.Count);
        game.Grow(4);
        game.Coil();
        // Going on counts the loss, so DifferentLevel.lose becomes 1, and the result text appears
        // within 0.6 seconds.
        string result = game.Do("click ResultObject NextLevel", "wait 0.6");
        Assert.Contains("text ResultText: 没有正确拨号", result);
        Assert.Equal(1, DifferentLevel.lose);
        // A further 1.5 seconds brings up the next mission's intro, Mission4(Clone).
        Assert.Contains("Mission4(Clone)", game.Do("wait 1.5"));
    }

    [Fact]
    public void ADialogueLineAppearsOnItsEventAndClearsAfterItsTime()
    {
        var game = new Game();
        game.EnterLevel();
        // The idle line appears after 15 seconds without eating and is gone 2 seconds later.
        Assert.Contains("text TalkWords: 长时间不吃小方块", game.Do("wait 15"));
        Assert.DoesNotContain("text TalkWords", game.Do("wait 2"));
        game.Grow(3);
        // The first-eating line shows almost immediately, within 0.02 seconds of growing.
        Assert.Contains("text TalkWords: 贪吃蛇第一次吃小方块", game.Do("wait 0.02"));
    }

    [Fact]
    public void PauseHoldsPlayContinueResumesAndReturnGoesBackToStart()
    {
        var game = new Game();
        game.EnterLevel();
        MyPoint head = game.Head;
        string paused = game.Do("click Menu Pause_Game", "wait 1");
        Assert.Contains("GameMenu", paused);
        // A second of waiting while paused must leave the head where it was.
        Assert.True(game.Head == head);
        string going = game.Do("click Menu Continue_Game", "wait 1");
        Assert.DoesNotContain("GameMenu", going);
        Assert.False(game.Head == head);
        Assert.StartsWith("scene 0", game.Do("click Menu Return_Start"));
    }

    [Fact]
    public void SoundsPlayOnPressesWarningsAndLoopsUntilStopped()
    {
        var game = new Game();
        Assert.Contains("sound Main Camera: level1", game.EnterLevel());
        Assert.Contains("sound GameManager: keyDown", game.Do("click GameController Control_Up"));
        // The key sound plays once and does not appear again in later output.
        Assert.DoesNotContain("keyDown", game.Do("wait 0.3"));
        Assert.Contains("sound Main Camera: warning", game.Do("click BGM Change"));
        string looping = game.Do("click Sounds playLoop 1", "click Sounds playAudio", "wait 5");
        Assert.Contains("sound Effects: clock", looping);
        Assert.Contains("sound Sounds: arrowDown", looping);
        // Stopping loop 1 silences the Effects source.
        Assert.DoesNotContain("sound Effects", game.Do("click Sounds StopplayOne 1"));
        game.Do("click Sounds playLoop 0");
        // StopplayAll also silences it after loop 0 has been started.
        Assert.DoesNotContain("sound Effects", game.Do("click Sounds StopplayAll"));
    }

    [Fact]
    public void PanelsOpenCloseAndShowWhileTheFiguresStartHidden()
    {
        var game = new Game(mission: 2);
        string start = game.EnterLevel();
        // The leading space and trailing comma in " Call," keep this check from matching
        // "CallButton".
        foreach (string hidden in new[] { "ParkHuman", "ToysHuman", "BarbecueHuman", "PeopleListPanel", " Call,", "ReturnButton", "animation" })
            Assert.DoesNotContain(hidden, start);
        Assert.Contains("PeopleListPanel", game.Do("click People openWindows"));
        Assert.DoesNotContain("PeopleListPanel", game.Do("click People closeWindows"));
        Assert.Contains("animation Paper: ShowPaper", game.Do("click PaperButton Show"));
        Assert.Contains(" Call,", game.Do("click CallButton ShowCall"));
        Assert.Contains("ReturnButton", game.Do("click ShowButton ShowB"));
    }
}
