using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A store that answers every purchase paid; it exists in the tests alone.
class PaidStore : UM_InAppPurchaseManager
{
    /// <summary>
    /// Prints nothing and reports success through the inherited Finish, so OnPurchaseFinished
    /// listeners see a paid purchase; a test installs it by assigning
    /// UM_InAppPurchaseManager.Client.
    /// </summary>
    public override void Purchase(string productId) => Finish(new UM_PurchaseResult { isSuccess = true });
}

// Each test starts a fresh world with its save in a new folder, and plays through the example's
// scenes and commands as the program joins the scripts.
public class GameTests : IDisposable
{
    /// <summary>
    /// Assigned to a PlayManager's state to jump to the end of a level without mixing or painting;
    /// the next frame is then expected to award stars and unlock levels.
    /// </summary>
    const PlayManager.playManagerState LevelDone = PlayManager.playManagerState.Transition_Starting_Painting_To_Level_Done;
    /// <summary>
    /// Clears level 0: each paint into its splodge, then each mixed splodge onto the sketch. Tests
    /// that must stop before painting run only the first two.
    /// </summary>
    static readonly string[] level0 = { "drag PaintBlue Splodge_BLUE", "drag PaintYellow Splodge_YELLOW", "drag Splodge_BLUE Sketch", "drag Splodge_YELLOW Sketch" };

    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// A new temporary folder for each test instance; Dispose deletes it with everything the game
    /// saved there.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        // Set before any Host.Start, so the game's save.txt lands in this test's folder, where
        // Save reads it back.
        Application.persistentDataPath = folder;
        // A previous test may have left a PaidStore in the static Client; the unpaid one keeps
        // purchases failing unless a test swaps it again.
        UM_InAppPurchaseManager.Client = new UM_InAppPurchaseManager();
        // From here on, all that the stubs print goes to output, which Run, Printed and the
        // assertions on sounds and store lines read.
        Console.SetOut(output);
    }

    public void Dispose()
    {
        // Restored first, so later tests and the runner write to the real console again.
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    static DataManager Data => DataManager.data;
    static GameObject Find(string name) => GameObject.Find(name);
    static Vector2 At(string name) => Find(name).transform.position;
    /// <summary>
    /// Local x, which tests use to tell which page is showing: Levels at 0 is the free page and at
    /// -1280 the paid one.
    /// </summary>
    static float X(string name) => Find(name).transform.localPosition.x;
    string Save => File.ReadAllText(Path.Combine(folder, "save.txt"));
    /// <summary>
    /// Splits on newlines and drops empty entries, so the Console.WriteLine lines come back one per
    /// entry.
    /// </summary>
    string[] Printed => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Runs the commands in order and returns all output captured since the test began, not just
    /// these commands' output; Run() with no commands only reads it.
    /// </summary>
    string Run(params string[] commands)
    {
        foreach (var command in commands) Host.Do(command);
        return output.ToString();
    }

    /// <summary>
    /// Unlocks the level and sets hints before the taps so the icon opens it, then returns the
    /// PlayManager the level brings up.
    /// </summary>
    static PlayManager Open(int level, bool hintsOn = true)
    {
        Host.Start();
        (Data.levelLockedStatus[level], Data.hintsOn) = (false, hintsOn);
        // Levels above 12 sit on the paid page, so Open(13) and Open(17) tap Paid and Open(5) taps
        // Free.
        Host.Do(level > 12 ? "tap Paid" : "tap Free");
        Host.Do("click Level" + level);
        return Find("PlayManager").GetComponent<PlayManager>();
    }

    static void StartBought()
    {
        Host.Start();
        // Set after start, so the frame that follows lets the menu swap Free and Paid for the
        // bought panel with FreePics and PaidPics.
        Data.levelExtrasBought = true;
        Host.Frames(1);
    }

    // A touch the device cancels mid-drag, as by a call coming in; the drag ends and play waits.
    static PlayManager.playManagerState Cancelled(string name)
    {
        Input.Press(At(name));
        // One frame gives the touch a Began phase on the object; after Cancel the next frame
        // reports Canceled, and the state is read after Host.Second more frames.
        Host.Frames(1);
        Input.Cancel();
        Host.Frames(Host.Second);
        return Find("PlayManager").GetComponent<PlayManager>().state;
    }

    /// <summary>
    /// Drops the eight-character Splodge_ prefix, so Splodge_BLUE gives BLUE; names are joined with
    /// spaces in Engine.Objects order.
    /// </summary>
    static string ActiveSplodges() => string.Join(" ", Engine.Objects.Where(g => g.activeInHierarchy && g.name.StartsWith("Splodge_")).Select(g => g.name.Substring(8)));
    /// <summary>
    /// The indices of the 26 levels whose locked flag is false.
    /// </summary>
    static int[] Unlocked() => Enumerable.Range(0, 26).Where(i => !Data.levelLockedStatus[i]).ToArray();

    [Fact]
    public void StartWritesDefaultsLoadsTheSaveAndKeepsOneOfEachManager()
    {
        Host.Start();
        Assert.Contains("store connected", Run());
        Assert.Contains("scene Main Menu", Run());
        // A fresh save starts with only level 0 unlocked.
        Assert.Contains("levelLockedStatus=False,True,True", Save);
        var app = AppManager.app;
        (Data.volume, Data.levelLockedStatus[3]) = (1, false);
        Data.SaveGameData();
        // Reloading the Start scene must keep the first AppManager and leave one object of each
        // manager.
        Engine.Load("Start");
        Assert.Same(app, AppManager.app);
        foreach (var manager in new[] { "AppManager", "DataManager", "MyGoogleIAPManager" })
            Assert.Single(Engine.Objects, g => g.name == manager);
        Host.Start();
        Assert.Equal(1, Data.volume);
        Assert.Equal(new[] { 0, 3 }, Unlocked());
    }

    [Theory]
    [InlineData("Free", 0f)]
    [InlineData("Paid", -1280f)]
    public void TappingFreeOrPaidGlowsPopsAndOpensThatPage(string name, float levelsX)
    {
        Host.Start();
        var button = Find(name);
        Input.Press(At(name));
        Host.Frames(1);
        // The glow and the stab sound appear on the first pressed frame, before the release.
        Assert.Equal(name.ToLower() + "_glowing", button.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("sound GORE Stab 02 (mono)", Run());
        Input.Release();
        Host.Frames(Host.Second);
        // Free shows the page at 0 and Paid the page at -1280.
        Assert.Equal(levelsX, X("Levels"));
    }

    [Fact]
    public void TheBoughtPanelReplacesFreeAndPaidAndItsButtonsOpenThePages()
    {
        Host.Start();
        // Without the purchase the menu has no FreePics button.
        Assert.Null(Find("FreePics"));
        StartBought();
        Assert.Null(Find("Free"));
        Run("click PaidPics");
        Assert.Equal(-1280f, X("Levels"));
        Run("click Home", "click FreePics");
        Assert.Equal(0f, X("Levels"));
    }

    [Fact]
    public void SoundCyclesMusicLoudEffectsOffAndClicksPlayAtThatVolume()
    {
        Host.Start();
        // Clears the start-up lines so Printed holds only the four clicks.
        output.GetStringBuilder().Clear();
        Run("click Sound", "click Sound", "click Sound", "click Sound");
        // Each click sounds at the master level in force before that click changes it: 1, 1, 0.5,
        // 0. The clicks turn the playlists off, halve the master, mute it, then restore both,
        // leaving Data.volume at 3.
        Assert.Equal(new[] {
            "audio click at volume 1", "playlists to volume 0",
            "audio click at volume 1", "master volume 0.5",
            "audio click at volume 0.5", "master volume 0",
            "audio click at volume 0", "master volume 1", "playlists to volume 1" }, Printed);
        Assert.Equal(3, Data.volume);
    }

    [Fact]
    public void LevelIconsShowLockedOrUnlockedAndTheStarsEarned()
    {
        Host.Start();
        (Data.levelLockedStatus[1], Data.levelStarsEarned[0]) = (false, 2);
        Run("tap Free");
        var icons = new[] { "Level0", "Level1", "Level2" }.Select(n => Find(n).GetComponent<LevelIcon>()).ToArray();
        Assert.Equal(new[] { "unlocked", "unlocked", "locked" }, icons.Select(i => i.graphicBase.sprite.name));
        Assert.Equal(new[] { true, true, false }, icons.Select(i => i.graphicPic.gameObject.activeSelf));
        Assert.Equal(new[] { true, false, false }, icons.Select(i => i.graphicStars.gameObject.activeSelf));
        Assert.Equal("2stars", icons[0].graphicStars.sprite.name);
    }

    [Fact]
    public void NextAndPreviousSlideThePagesWhileTheArrowsBob()
    {
        Host.Start();
        Run("tap Free");
        float x = X("Next");
        // After ten frames the Next arrow must have moved yet stay between 560 and 580.
        Host.Frames(10);
        Assert.NotEqual(x, X("Next"));
        Assert.InRange(X("Next"), 560, 580);
        Run("click Next");
        // Next moves Levels to -1280 and Background to -1360; Previous sets them back to 0 and
        // 1360.
        Assert.Equal((-1280f, -1360f), (X("Levels"), X("Background")));
        Run("click Previous");
        Assert.Equal((0f, 1360f), (X("Levels"), X("Background")));
    }

    [Fact]
    public void AnUnlockedIconOpensItsLevelAndALockedOneDoesNothing()
    {
        Host.Start();
        // Level 5 is still locked, so the click must leave level select open.
        Run("tap Free", "click Level5");
        Assert.NotNull(Find("LevelSelectManager"));
        Run("click Level0");
        Assert.Equal("flower", Data.currentLevelName);
        Assert.Equal("BLUE YELLOW", ActiveSplodges());
    }

    [Fact]
    public void BuyingAsksTheStoreAndOnlyAPaidPurchaseUnlocksTheExtraLevels()
    {
        Host.Start();
        Run("tap Free", "click BuyOnFree");
        Assert.Null(Find("Levels"));
        // The default store answers unpaid, so the bought flag stays false.
        Assert.Contains("store: extrapics not paid", Run("click BuyYes"));
        Assert.False(Data.levelExtrasBought);
        Run("click BuyNo");
        Assert.NotNull(Find("BuyOnFree"));

        UM_InAppPurchaseManager.Client = new PaidStore();
        Run("click BuyOnPaid", "click BuyYes", "click BuyNo");
        // A paid purchase unlocks level 13, the first paid level, is saved, and swaps both buy
        // buttons for share, reset and hints.
        Assert.Equal(new[] { 0, 13 }, Unlocked());
        Assert.Contains("levelExtrasBought=True", Save);
        Assert.Null(Find("BuyOnFree"));
        Assert.Null(Find("BuyOnPaid"));
        Assert.All(new[] { "ShareOnFree", "ShareOnPaid", "Reset", "Hints" }, name => Assert.NotNull(Find(name)));
    }

    [Fact]
    public void ShareSendsTheGameWithItsPicture()
    {
        StartBought();
        Run("click FreePics", "click ShareOnPaid");
        // ShareMedia prints caption / message / media name, so the line ends with the picture's
        // name.
        Assert.EndsWith("/ sharepic", Printed.Single(l => l.StartsWith("share: ")));
    }

    [Fact]
    public void ResetYesClearsStarsAndRelocksAllBut0And13AndNoChangesNothing()
    {
        StartBought();
        // Every level unlocked with three stars, so ResetNo can be seen to change nothing.
        for (int i = 0; i < 26; i++) (Data.levelLockedStatus[i], Data.levelStarsEarned[i]) = (false, 3);
        Run("click FreePics", "click Reset", "click ResetNo");
        Assert.Null(Find("ResetDialogue"));
        Assert.All(Data.levelStarsEarned, stars => Assert.Equal(3, stars));
        Assert.Equal(26, Unlocked().Length);
        Run("click Reset", "click ResetYes");
        Assert.All(Data.levelStarsEarned, stars => Assert.Equal(0, stars));
        // With the extras bought, reset keeps the first level of each page, 0 and 13, unlocked.
        Assert.Equal(new[] { 0, 13 }, Unlocked());
        Assert.Contains("levelStarsEarned=0,0,0", Save);
        Assert.NotNull(Find("Levels"));
    }

    [Fact]
    public void HintsYesTogglesHintsAndNoLeavesThem()
    {
        StartBought();
        Run("click FreePics", "click Hints");
        // With hints on, the prompt shows the sprite for turning them off.
        Assert.Equal("hints_off", Find("HintsGui").GetComponent<Image>().sprite.name);
        Run("click HintsNo");
        Assert.True(Data.hintsOn);
        Run("click Hints", "click HintsYes");
        Assert.False(Data.hintsOn);
        Assert.NotNull(Find("Levels"));
    }

    [Fact]
    public void MixingFillsTheRightSplodgeAndSendsAnythingElseBack()
    {
        var play = Open(0);
        // A wrong paint counts one mistake and the hidden droplet is sent back to the red paint's
        // x.
        Assert.Contains("event Mixed Incorrectly", Run("drag PaintRed Splodge_BLUE"));
        Assert.Equal(1, play.mistakes);
        Assert.False(play.droplet.gameObject.activeSelf);
        Assert.Equal(At("PaintRed").x, play.droplet.transform.position.x);
        // Dropping on the background returns the paint without a mistake.
        Run("drag PaintBlue Background");
        Assert.Equal(1, play.mistakes);
        // A cancelled touch must leave mixing waiting, not stuck mid-drag.
        Assert.Equal(PlayManager.playManagerState.Mixing_Waiting, Cancelled("PaintBlue"));
        Run("drag PaintBlue Splodge_BLUE");
        Assert.True(Find("Splodge_BLUE").GetComponent<Splodge>().hasA);
        Assert.Equal(PlayManager.playManagerState.Mixing_Waiting, play.state);
    }

    [Theory]
    [InlineData(true, "Splodge_BLUE", "face_happy")]
    [InlineData(true, "Splodge_YELLOW", "face_sad")]
    [InlineData(false, "Splodge_BLUE", "face_normal")]
    public void ADropletOverASplodgeShowsWhetherItFitsOnlyWithHintsOn(bool hintsOn, string splodge, string face)
    {
        var play = Open(0, hintsOn);
        Input.Press(At("PaintBlue"));
        Host.Frames(1);
        var splash = Find("DropletsC").GetComponent<ParticleSystem>().startColor;
        // Checked to three decimals; the blue paint's splash is expected at r 0.3 and b 1.3.
        Assert.Equal(0.3, splash.r, 3);
        Assert.Equal(1.3, splash.b, 3);
        Input.Move(At(splodge));
        Host.Frames(5);
        Assert.Equal(face, play.droplet.face.sprite.name);
        // The splodge's hint shows only with the happy face, that is hints on and the droplet over
        // its own splodge.
        Assert.Equal(face == "face_happy", Find(splodge).GetComponent<Splodge>().hint.enabled);
        Input.Release();
    }

    [Fact]
    public void ADependencySplodgeIsMixedFirstThenUsedAsASource()
    {
        Open(5);
        var brown = Find("Splodge_BROWN").GetComponent<Splodge>();
        // Green is not yet mixed, so brown must not take it as its second colour.
        Run("drag Splodge_GREEN Splodge_BROWN");
        Assert.False(brown.hasB);
        Run("drag PaintYellow Splodge_GREEN", "drag PaintBlue Splodge_GREEN", "drag Splodge_GREEN Splodge_BROWN");
        Assert.True(brown.hasB);
    }

    [Theory]
    [InlineData(17, "BROWN PINK GREY", "GREEN WHITE BLACK")]
    [InlineData(13, "YELLOW GREEN BROWN GREY BLACK", "WHITE")]
    public void ALevelAddsTheSplodgesItsColoursNeedAndHidesThemBeforePainting(int level, string colours, string dependencies)
    {
        var play = Open(level);
        // The splodges only mixed into others are listed in play.splodges order; for level 17 they
        // are GREEN WHITE BLACK.
        Assert.Equal(dependencies, string.Join(" ", play.splodges.Where(s => s.isDependancy).Select(s => s.colour)));
        play.state = PlayManager.playManagerState.Transition_Starting_Mixed_To_Painting;
        // One frame in the painting transition hides those, leaving only the colours the sketch
        // needs.
        Host.Frames(1);
        Assert.Equal(colours, ActiveSplodges());
    }

    [Fact]
    public void PaintingDropsMixedSplodgesOnTheSketchToColourItsPieces()
    {
        Open(0);
        Run(level0[0], level0[1]);
        var sketch = Find("Sketch").GetComponent<Sketch>();
        Assert.Equal("flower_sketch", sketch.baseSketch.sprite.name);
        Assert.Equal("flower_blue", sketch.sketches[(int)colours.BLUE].sprite.name);
        // A miss fires the event; the cancelled drag must keep painting waiting.
        Assert.Contains("event Splodge Unsuccessfully Dropped", Run("drag Splodge_BLUE Background"));
        Assert.Equal(PlayManager.playManagerState.Painting_Waiting, Cancelled("Splodge_BLUE"));
        Run(level0[2]);
        // Only the pieces of the dropped colour light up, and the level is not done until yellow
        // is dropped too.
        Assert.True(sketch.sketches[(int)colours.BLUE].enabled);
        Assert.False(sketch.sketches[(int)colours.YELLOW].enabled);
        Assert.Null(Find("Success"));
    }

    [Fact]
    public void FinishingALevelShowsItsStarsUnlocksTheNextAndSaves()
    {
        Open(0);
        Run(level0);
        Assert.NotNull(Find("Star1Message"));
        Assert.Null(Find("Star2Message"));
        // Played with hints on, level 0 earns one star and unlocks level 1 in the save.
        Assert.Contains("levelStarsEarned=1,0", Save);
        Assert.Contains("levelLockedStatus=False,False,True", Save);
    }

    [Theory]
    [InlineData(true, 0, 0, 1)]
    [InlineData(false, 1, 0, 2)]
    [InlineData(false, 0, 0, 3)]
    [InlineData(true, 0, 3, 3)]
    public void StarsCountHintsAndMistakesAndTheBestIsKept(bool hintsOn, int mistakes, int before, int stars)
    {
        var play = Open(0, hintsOn);
        (Data.levelStarsEarned[0], play.mistakes, play.state) = (before, mistakes, LevelDone);
        Host.Frames(1);
        Assert.Equal(stars, Data.levelStarsEarned[0]);
        Assert.NotNull(Find($"Star{stars}Message"));
        Assert.Equal(stars == 3 ? "star" : "star_empty", Find("Star3").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Theory]
    [InlineData(11, new[] { 0, 11, 12 })]
    [InlineData(12, new[] { 0, 12 })]
    [InlineData(24, new[] { 0, 24, 25 })]
    [InlineData(25, new[] { 0, 25 })]
    public void FinishingALevelUnlocksTheNextButNotPast12Or25(int level, int[] unlocked)
    {
        Open(level).state = LevelDone;
        Host.Frames(1);
        Assert.Equal(unlocked, Unlocked());
        Assert.DoesNotContain("Exception", Run());
    }

    [Fact]
    public void RetryReplaysBackReturnsToTheLevelsPageAndHomeToTheMenu()
    {
        Open(13).state = LevelDone;
        Host.Frames(1);
        Run("click Retry");
        // Retry loads Play a second time, the first load being from Open.
        Assert.Equal(2, Printed.Count(l => l == "scene Play"));
        Assert.Null(Find("Success"));
        Run("click Back");
        // Back from level 13 returns to the paid page at -1280.
        Assert.Equal(-1280f, X("Levels"));
        Run("click Home");
        Assert.NotNull(Find("MainMenu"));
    }

    [Fact]
    public void TheTestBuyButtonTogglesThePurchase()
    {
        Host.Start();
        var button = new GameObject("BuyTest");
        // Built by hand, since no scene holds a BuyTest button.
        button.AddComponent<Button>().onClick.AddListener(button.AddComponent<BuyTestButton>().TestBuy);
        Run("click BuyTest");
        Assert.True(Data.levelExtrasBought);
        Assert.Equal(new[] { 0, 13 }, Unlocked());
        Data.levelLockedStatus[20] = false;
        // The second click undoes the purchase and relocks everything but 0, even level 20, which
        // was unlocked by hand.
        Run("click BuyTest");
        Assert.False(Data.levelExtrasBought);
        Assert.Equal(new[] { 0 }, Unlocked());
    }

    [Theory]
    [InlineData(colours.NONE, colours.NONE, colours.NONE, colours.NONE)]
    [InlineData(colours.NONE, colours.BLUE, colours.NONE, colours.BLUE)]
    [InlineData(colours.RED, colours.BLUE, colours.YELLOW, colours.WHITE)]
    [InlineData(colours.YELLOW, colours.BLUE, colours.RED, colours.WHITE)]
    [InlineData(colours.WHITE, colours.BLACK, colours.NONE, colours.GREY)]
    [InlineData(colours.YELLOW, colours.RED, colours.NONE, colours.ORANGE)]
    [InlineData(colours.RED, colours.BLUE, colours.NONE, colours.PURPLE)]
    [InlineData(colours.GREEN, colours.RED, colours.NONE, colours.BROWN)]
    [InlineData(colours.RED, colours.WHITE, colours.NONE, colours.PINK)]
    [InlineData(colours.BLUE, colours.YELLOW, colours.NONE, colours.GREEN)]
    [InlineData(colours.BLUE, colours.WHITE, colours.NONE, colours.NONE)]
    public void SplodgesAddColours(colours a, colours b, colours c, colours mix)
    {
        // Three NONEs give NONE, red, blue and yellow in any order give WHITE, each listed pair
        // gives its mix, and blue with white gives NONE.
        Assert.Equal(mix, new GameObject().AddComponent<Splodge>().Add3Colours(a, b, c));
    }
}
