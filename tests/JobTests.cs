/*
 * Drives the game's Menu and PlayScene through a test engine and checks the results through object
 * state, PlayerPrefs, static game flags and the text printed to the console. HostScene prepares
 * each test: it registers the scenes once, sets sound on, loads the Menu and then captures console
 * output, so Printed holds only what the test caused. MenuTests start on the Menu, RunTests click
 * Play first, and EndOfRunTests also press Start and wait until the run has ended on the first
 * hurdle. Tests run one at a time because they share process-wide state: console output,
 * PlayerPrefs and static flags.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the host's Menu with sound on and no best score, and reads what is printed.
public abstract class HostScene
{
    /// <summary>
    /// Registers the scenes once, before the first test instance of any derived class is built.
    /// </summary>
    static HostScene() => Scenes.Register();
    /// <summary>
    /// Each test instance gets its own writer, so output from earlier tests never shows up in
    /// Printed.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    protected HostScene()
    {
        // Sound is set to 1 (on) before the Menu loads, so the menu starts with its music playing.
        PlayerPrefs.SetInt("Sound", 1);
        Application.LoadLevel("Menu");
        Engine.Frame();
        PlayerPrefs.SetFloat("BestScore", 1);
        // Output is redirected only after the first frame, so anything printed while the Menu
        // loaded is left out of Printed.
        Console.SetOut(output);
    }

    protected string Printed => output.ToString();
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<TextMesh>(name).text;

    // The first hurdle is at x 12.5; the player runs at the camera's 5 units a second.
    protected static void JumpFirstHurdle()
    {
        Engine.Run(2);
        Engine.Tap();
    }
}

public class MenuTests : HostScene
{
    [Fact]
    public void SoundFlipsTheSettingTheIconAndTheMusic()
    {
        var music = Get<AudioSource>("Play");
        Assert.True(music.isPlaying);
        Engine.Click("Sound");
        // The first click stores 2 for off and the second brings back 1.
        Assert.Equal(2, PlayerPrefs.GetInt("Sound", 1));
        Assert.Equal("sound off", Get<SpriteRenderer>("Sound").sprite.name);
        Assert.False(music.isPlaying);
        // Turning sound off prints no button sound, while turning it back on prints "sound:
        // Menu_Button".
        Assert.DoesNotContain("Menu_Button", Printed);
        Engine.Click("Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", 1));
        Assert.Equal("sound on", Get<SpriteRenderer>("Sound").sprite.name);
        Assert.True(music.isPlaying);
        Assert.Contains("sound: Menu_Button", Printed);
        // With sound off, the flight that follows sets the animator flag but prints no "flying
        // loop" sound.
        Engine.Click("Sound");
        Engine.Click("Play");
        JumpFirstHurdle();
        Engine.Run(24);
        Assert.True(Get<Animator>("Player").GetBool("flying"));
        Assert.DoesNotContain("flying loop", Printed);
    }

    [Fact]
    public void MoreOpensTheStorePageAndPlayLoadsTheGame()
    {
        Engine.Click("more");
        Assert.Contains("open https://play.google.com/store/apps/developer", Printed);
        Assert.Equal("Menu", Engine.level);
        // OnMouseDown alone only swaps in the pressed sprite and leaves the level on Menu; the
        // full click loads PlayScene.
        Find("Play").SendMessage("OnMouseDown");
        Assert.Equal("Play pressed", Get<SpriteRenderer>("Play").sprite.name);
        Engine.Click("Play");
        Assert.Contains("sound: Menu_Selection_Button", Printed);
        Assert.Equal("PlayScene", Engine.level);
    }

    [Fact]
    public void ACloudReachingTheTriggerIsReplacedAtItsPos()
    {
        Engine.Run(8);
        // After eight seconds exactly one cloud exists, so the old one was replaced rather than
        // added to.
        var cloud = Assert.Single(Engine.scene, g => g.name == "Clouds");
        Assert.True(cloud.transform.position.x > 5);
    }

    [Fact]
    public void LeaderboardCallsSignInAndSubmitTheScore()
    {
        // Before sign-in the update fails; after LocalUserAuth the stored score 7 and id "board"
        // are submitted, and LogIn lists them.
        LeaderBordTest.UpdateScoreOnLeaderBoard(5, "board");
        Assert.Contains("Updated faild", Printed);
        LeaderBordTest.score = 7;
        LeaderBordTest.id = "board";
        LeaderBordTest.LocalUserAuth();
        Assert.Contains("Authentication successful", Printed);
        Assert.Contains("Score Updated success", Printed);
        LeaderBordTest.LogIn();
        Assert.Contains("  board: 7", Printed);
    }
}

public class RunTests : HostScene
{
    /// <summary>
    /// Every test begins in PlayScene, before Start is pressed.
    /// </summary>
    public RunTests() => Engine.Click("Play");

    [Fact]
    public void StartCountsFiveMetersASecondAfterOneSecond()
    {
        Engine.Run(0.2f);
        // The counter is empty before Start, reads 0 at 0.9 s after it and 5 at 1.9 s: nothing in
        // the first second, then five meters a second.
        Assert.Equal("", Text("meters"));
        Engine.Click("Start");
        Assert.Null(Find("Start"));
        Engine.Run(0.9f);
        Assert.Equal("0", Text("meters"));
        Engine.Run(1);
        Assert.Equal("5", Text("meters"));
        // Reloading PlayScene resets the static StartGame.isStart, so a new run does not begin
        // already started.
        Application.LoadLevel("PlayScene");
        Engine.Frame();
        Assert.False(StartGame.isStart);
    }

    [Fact]
    public void ATimedTapJumpsTheHurdleAndLandsBackInTheRun()
    {
        JumpFirstHurdle();
        var player = Find("Player");
        // Grounded clears at the tap, while the jump animation flag shows only after one more
        // frame.
        Assert.False(CharacterMotor.isGrounded);
        Engine.Frame();
        Assert.True(player.GetComponent<Animator>().GetBool("jump"));
        Assert.Contains("sound: jump", Printed);
        Engine.Run(1.5f);
        Assert.False(CharacterMotor.isGameOver);
        Assert.True(CharacterMotor.isGrounded);
        // The player is back on the run line at y -2 (to three decimals) and past x 13.5, one unit
        // beyond the hurdle.
        Assert.Equal(-2, player.transform.position.y, 3);
        Assert.True(player.transform.position.x > 13.5f);
        Assert.Contains("sound: run", Printed);
    }

    [Fact]
    public void OneNextGroundAndCloudsAreMadeAndTheOldGroundIsRemoved()
    {
        var first = Find("ground");
        Engine.Run(0.5f);
        var player = Find("Player");
        // Moving the player to x 10 and back to 2 over two frames must yield exactly one clone at
        // 150 and one at 30, not one per frame.
        player.transform.position = new Vector3(10, -2);
        Engine.Frame();
        player.transform.position = new Vector3(2, -2);
        Engine.Frame();
        Assert.Single(Engine.scene, g => g.name == "mountainClone" && g.transform.position.x == 150);
        Assert.Single(Engine.scene, g => g.name == "mountainClone" && g.transform.position.x == 30);
        player.transform.position = new Vector3(250, -2);
        Engine.Frame();
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null on the stale
        // reference would not detect.
        Assert.True(first == null);
        Assert.NotNull(Find("ground trigger"));
    }

    [Fact]
    public void CoinsTouchedAreCountedAndCoinsOutOfReachStayPut()
    {
        Engine.Run(1.3f);
        // Three coins are collected in 1.3 s. The coin at x 7 is only hidden when counted and is
        // destroyed a second later, while the coin at (23, 0) is out of reach.
        Assert.Equal(3, GameModel.coins);
        Assert.Equal("3", Text("coins"));
        Assert.Contains("sound: Candy Touch", Printed);
        var last = Engine.scene.Single(g => g.name == "coin" && g.transform.position.x == 7);
        Assert.False(last.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains(Engine.scene, g => g.name == "coin" && g.transform.position.x == 23 && g.transform.position.y == 0);
        Engine.Run(1);
        Assert.True(last == null);
    }

    [Fact]
    public void TheMagnetPullsCoinsForTwentySeconds()
    {
        JumpFirstHurdle();
        // The magnet is picked up within 2.2 s of the jump. A second later its pull has raised the
        // count to 6, and within the next 19 s it ends and its object is gone.
        Engine.Run(2.2f);
        Assert.True(GameModel.isMagnet);
        Assert.Contains("sound: Magnet Icon Touch", Printed);
        Engine.Run(1);
        Assert.Equal(6, GameModel.coins);
        Engine.Run(19);
        Assert.False(GameModel.isMagnet);
        Assert.Null(Find("magnet"));
    }

    [Fact]
    public void TheFlightPassesHurdlesAtDoubleSpeedForTwentyGameSeconds()
    {
        JumpFirstHurdle();
        Engine.Run(23);
        Assert.True(CharacterMotor.isFlying);
        // A timeScale of 2 is the double speed, and a tap during flight lifts the player to y 2.
        Assert.Equal(2, Time.timeScale);
        Engine.Run(1);
        Assert.False(CharacterMotor.isGameOver);
        Assert.True(Get<Animator>("Player").GetBool("flying"));
        Assert.Contains("sound: flying loop", Printed);
        Engine.Tap();
        Engine.Run(0.2f);
        Assert.Equal(2, Find("Player").transform.position.y, 3);
        Engine.Run(9);
        Assert.False(CharacterMotor.isFlying);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ThePowerTimerCountsDownTheMagnetThenTheFlight()
    {
        JumpFirstHurdle();
        Engine.Run(2.2f);
        Assert.Equal("magnet icon", Get<SpriteRenderer>("power").sprite.name);
        // The timer shows 20 at pickup and 15 five seconds later. Setting isFlying for one frame
        // does not replace the magnet icon while the magnet is active.
        Assert.Equal("20", Text("power time"));
        Engine.Run(5);
        Assert.Equal("15", Text("power time"));
        CharacterMotor.isFlying = true;
        Engine.Frame();
        Assert.Equal("magnet icon", Get<SpriteRenderer>("power").sprite.name);
        CharacterMotor.isFlying = false;
        // After the magnet's remaining 15 s, the icon hides and the text empties; within another
        // second the flight is picked up and shows its own 20.
        Engine.Run(15);
        Assert.False(Get<SpriteRenderer>("power").enabled);
        Assert.Equal("", Text("power time"));
        Engine.Run(1);
        Assert.Equal("flying icon", Get<SpriteRenderer>("power").sprite.name);
        Assert.Equal("20", Text("power time"));
    }

    [Fact]
    public void AHurdleTouchedEndsTheRun()
    {
        // Without a jump the player meets the first hurdle within 3 s. The ad loads just before
        // the hit sound, the player is removed and an effect is spawned.
        Engine.Run(3);
        Assert.True(CharacterMotor.isGameOver);
        Assert.Null(Find("Player"));
        Assert.Contains("ad: load\nsound: Hit Hurdle", Printed);
        Assert.Contains(Engine.scene, g => g.name == "effect(Clone)");
    }

    [Fact]
    public void APlayerPastTheLeftEdgeEndsTheRun()
    {
        // At x -20 the player is past the left edge, and one frame is enough to end the run.
        Find("Player").transform.position = new Vector3(-20, -2);
        Engine.Frame();
        Assert.True(CharacterMotor.isGameOver);
        Assert.Null(Find("Player"));
    }

    [Fact]
    public void PauseStopsTheGameAndItsMenuResumesRestartsOrLeaves()
    {
        Engine.Click("Pause");
        Assert.Equal(0, Time.timeScale);
        var x = Find("Player").transform.position.x;
        Engine.Run(1);
        Assert.Equal(x, Find("Player").transform.position.x);
        Engine.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseMenu"));
        Engine.Click("Pause");
        // With the Pause button hidden, the two animation-end messages, sent directly, bring the
        // button back and remove the pause menu.
        Find("Pause").SetActive(false);
        Find("Resume").SendMessage("OnAnimationComelete");
        Find("PauseMenu").SendMessage("AnimationComelete");
        Assert.NotNull(Find("Pause"));
        Assert.Null(Find("PauseMenu"));
        // Pause set timeScale to 0, so each exit button must restore it to 1 as well as load its
        // level.
        foreach (var (button, level) in new[] { ("Restart", "PlayScene"), ("giveup", "Menu"), ("Title", "Menu") })
        {
            Engine.Click("Play");
            Engine.Click("Pause");
            Engine.Click(button);
            Assert.Equal(level, Engine.level);
            Assert.Equal(1, Time.timeScale);
        }
    }
}

public class EndOfRunTests : HostScene
{
    // The run ends on the first hurdle, after three coins; the score board shows a second later.
    public EndOfRunTests()
    {
        Engine.Click("Play");
        Engine.Click("Start");
        Engine.Run(4);
    }

    [Fact]
    public void TheScoreBoardTotalsCoinsAndMetersAndKeepsTheBest()
    {
        // Each coin is worth 10, so "10 X 3" gives 30 and the total is 30 plus meters. The best
        // equals the total because the stored best was 1.
        Assert.Equal("10 X 3", Text("board coins"));
        Assert.Equal(GameModel.meter.ToString(), Text("board meters"));
        var total = 30 + GameModel.meter;
        Assert.Equal(total.ToString(), Text("total"));
        Assert.Equal(total.ToString(), Text("best"));
        // The score is submitted only once.
        Assert.Single(Printed.Split('\n'), line => line.Contains("Updated"));
        Assert.Contains("ad: banner STANDARD TOP\nad: show", Printed);
        // The Pause button is gone once the score board shows.
        Assert.Null(Find("Pause"));
    }

    [Fact]
    public void ALowerScoreKeepsTheBestAndReportsNothing()
    {
        Engine.Click("Restart");
        // The best is raised to 1000 after the restart, so the second run keeps 1000 and adds no
        // second "Updated" line.
        PlayerPrefs.SetFloat("BestScore", 1000);
        Engine.Run(4);
        Assert.Equal("1000", Text("best"));
        Assert.Single(Printed.Split('\n'), line => line.Contains("Updated"));
    }

    [Fact]
    public void ScoreBoardButtonsShowTheLeaderboardRestartAndGoToTitle()
    {
        // The leaderboard button works like Play: the pressed sprite shows on mouse down, and the
        // click restores the normal sprite and opens the leaderboard.
        Find("LeaderBoard").SendMessage("OnMouseDown");
        Assert.Equal("LeaderBoard pressed", Get<SpriteRenderer>("LeaderBoard").sprite.name);
        Engine.Click("LeaderBoard");
        Assert.Equal("LeaderBoard", Get<SpriteRenderer>("LeaderBoard").sprite.name);
        Assert.Contains("leaderboard:", Printed);
        Assert.Contains("sound: Menu_Selection_Button", Printed);
        Engine.Click("Restart");
        Assert.Equal("PlayScene", Engine.level);
        // Restart clears the static game-over flag and removes the board; after the next run ends,
        // Title clears the flag again.
        Assert.False(CharacterMotor.isGameOver);
        Assert.Null(Find("ScoreBoard"));
        Engine.Run(4);
        Engine.Click("Title");
        Assert.Equal("Menu", Engine.level);
        Assert.False(CharacterMotor.isGameOver);
    }
}
