using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean scene, loads the example's scenes and runs frames, so it goes
/// through the scripts as the game joins them; what the scripts log is read back.
/// </summary>
public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Engine.Reset();
        // Singletons keep the first instance they see, so a previous test's instance would make
        // this test's copies destroy themselves.
        AudioManager.instance = null;
        LevelLoader.instance = null;
        Scenes.Register();
        Console.SetOut(log);
    }

    string[] Lines => log.ToString().Split(Environment.NewLine);

    /// <summary>
    /// Throws NullReferenceException when no active object has the name, since GameObject.Find then
    /// gives null.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static string ParentOf(string name) => GameObject.Find(name).transform.parent.name;

    static void OpenCardPanel()
    {
        Program.Load("main");
        foreach (string card in new[] { "card1", "card2", "card3" })
        {
            // Registers all three cards directly, without finding the papers, so every card is
            // there when the panel opens.
            Find<Board>("Board").registerNovelPart(card);
        }
        Program.Click("NovelButton");
        Program.Run(Program.Step);
    }

    /// <summary>
    /// The intro clip is 3 seconds long: 2.9 seconds after the click the main scene is not built
    /// yet, and by 3.1 it is.
    /// </summary>
    [Fact]
    public void StartButtonLoadsMainAfterThreeSeconds()
    {
        Program.Load("start");
        Program.Click("StartButton");
        Program.Run(2.9f);
        Assert.Null(GameObject.Find("Board"));
        Program.Run(0.2f);
        Assert.NotNull(GameObject.Find("Board"));
    }

    /// <summary>
    /// Follows the level's three steps: door is refused first, then drawer and key are used, after
    /// which key on door and then door succeed.
    /// </summary>
    [Fact]
    public void LevelStepsAreTakenInOrderWithTheNextItemStates()
    {
        Program.Load("main");
        Board board = Find<Board>("Board");
        Assert.Equal(3, board.operateList.Count);
        Assert.Equal(Not_Allow_Operate_Type.Operate, Find<Item>("key").notAllowOperateType);
        Assert.False(board.isCanOperate("door"));
        Assert.True(board.isCanOperate("drawer"));
        Assert.Equal(Not_Allow_Operate_Type.None, Find<Item>("key").notAllowOperateType);
        Assert.True(board.isCanOperate("key"));
        Assert.Equal(Not_Allow_Operate_Type.None, Find<Item>("door").notAllowOperateType);
        Assert.True(board.canItemHitItem("key", "door"));
        Assert.True(board.isCanOperate("door"));
        Assert.True(board.rightOperate);
    }

    [Fact]
    public void LevelRuleBranches()
    {
        Program.Load("main");
        Board board = Find<Board>("Board");
        // An always-usable item uses no step; an unlisted pair is refused.
        Assert.True(board.isCanOperate("lamp"));
        Assert.Equal(3, board.operateList.Count);
        Assert.False(board.canItemHitItem("door", "key"));
        // A step mapped to false is used up and starts the fail ending.
        board.isCanOperate("drawer");
        Assert.True(board.isCanOperate("knife"));
        Assert.False(board.rightOperate);
        // Three seconds give the fail ending time to remove deadWife and put a FailPopup clone
        // under UICanvas; the (Clone) suffix comes from Instantiate.
        Program.Run(3);
        Assert.Null(GameObject.Find("deadWife"));
        Assert.Equal("UICanvas", ParentOf("FailPopup(Clone)"));
    }

    [Fact]
    public void VictoryEndingReplacesTheWifeAndShowsThePopup()
    {
        Program.Load("main");
        Find<Board>("Board").StartFinish();
        Program.Run(3.4f);
        Assert.Null(GameObject.Find("deadWife"));
        Assert.Equal("Board", ParentOf("wife(Clone)"));
        // At 3.4 seconds the wife is in but the popup is not; it appears within the next 0.2.
        Assert.Null(GameObject.Find("VictoryPopup(Clone)"));
        Program.Run(0.2f);
        Assert.Equal("UICanvas", ParentOf("VictoryPopup(Clone)"));
    }

    [Fact]
    public void ListedCodeOpensTheLockAndRegistersItsCard()
    {
        Program.Load("main");
        Program.Click("LockButton");
        Program.Run(Program.Step);
        // With timeScale 0 each frame's deltaTime is 0, so timed waits and clips stand still while
        // Run keeps stepping the host's clock.
        Assert.Equal(0, Time.timeScale);
        Program.Type("1984");
        Program.Run(Program.Step);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("CodeBox"));
        Assert.Equal(new[] { "card2" }, Find<Board>("Board").hasFindNovel);
        Assert.Contains("AudioSource.PlayOneShot passwordCorrect", Lines);
    }

    [Fact]
    public void WrongCodeClearsTheInputAndCloseClosesTheLock()
    {
        Program.Load("main");
        Program.Click("LockButton");
        Program.Type("123");
        Program.Run(Program.Step);
        // Three digits light star0 to star2; the wrong fourth digit hides the stars and clears the
        // text.
        Assert.NotNull(GameObject.Find("star2"));
        Assert.Null(GameObject.Find("star3"));
        Program.Type("4");
        Program.Run(Program.Step);
        Assert.Null(GameObject.Find("star0"));
        Assert.Equal("", Find<Text>("codeText").text);
        Program.Click("close");
        Assert.Null(GameObject.Find("CodeBox"));
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Find<Board>("Board").hasFindNovel);
    }

    [Fact]
    public void OnlyFoundCardsShow()
    {
        Program.Load("main");
        Find<Item>("card3").getNovelPart();
        Program.Click("NovelButton");
        // Only card3 was registered, so only the third card is active once the panel opens.
        Assert.Equal(new[] { false, false, true }, Find<CardManager>("novelGo").cardPartList.Select(card => card.activeSelf));
    }

    [Fact]
    public void RightCardOrderLoadsTheCredits()
    {
        OpenCardPanel();
        Program.Drag("card1", "frame1");
        Program.Drag("card2", "frame2");
        Program.Drag("card3", "frame3");
        Program.Run(Program.Step);
        Assert.NotNull(GameObject.Find("Credits"));
    }

    [Fact]
    public void CardSwapWrongOrderAndBackButton()
    {
        OpenCardPanel();
        // A card dropped on a full frame sends the one there to its own start point.
        Program.Drag("card2", "frame1");
        Program.Drag("card1", "frame1");
        Assert.Equal("frame1", ParentOf("card1"));
        Assert.Equal("novelGo", ParentOf("card2"));
        Assert.Equal(new Vector3(100, -100, 0), GameObject.Find("card2").transform.position);
        // Order 1, 3, 2 fills every frame but is wrong, so winGo stays hidden.
        Program.Drag("card2", "frame3");
        Program.Drag("card3", "frame2");
        Assert.False(Find<CardManager>("novelGo").winGo.activeSelf);
        Find<PlayerMovement>("Player").playerFreeze = true;
        Program.Click("back");
        // Back closes the panel and unfreezes the player.
        Assert.Null(GameObject.Find("novelGo"));
        Assert.False(Find<PlayerMovement>("Player").playerFreeze);
    }

    [Fact]
    public void LiftThenDoorPullInAndPipeLoopPlayEachOnItsObject()
    {
        Program.Load("main");
        // 11.5 seconds fall inside the 12-second lift, so its start is logged but the door event
        // is not. Seven more seconds pass the door, pull-in and pipe clips, and the pattern checks
        // their lines in that order.
        Program.Run(11.5f);
        Assert.Contains("载入动画lift", Lines);
        Assert.DoesNotContain("动画事件 参数OpenDoor", Lines);
        Program.Run(7);
        Assert.Matches("(?s)参数OpenDoor.*进入开门动画.*参数LoopUpper.*进入拉近动画.*参数Loop\\s.*开启刷油管动画", log.ToString());
        Assert.Equal("pipe", Find<Animation>("SpritesParent").clip.name);
        Assert.Equal("pullIn", Find<Animation>("Main Camera").clip.name);
    }

    [Fact]
    public void OneAudioManagerAcrossScenesPlaysItsSounds()
    {
        Program.Load("main");
        AudioManager audio = AudioManager.instance;
        // Loading main again builds a second AudioManager; the first, kept across loads, stays the
        // instance.
        Program.Load("main");
        Assert.Same(audio, AudioManager.instance);
        audio.OpenDoorAudio();
        audio.pickPaperAudio();
        audio.playWaterSource();
        audio.stopWaterSource();
        string[] expected = { "AudioSource.PlayOneShot openDoor", "AudioSource.PlayOneShot pickPaper", "AudioSource.Play water", "AudioSource.Stop water" };
        Assert.Equal(expected, Lines.Where(line => line.StartsWith("AudioSource")));
        // The later copy destroyed itself: with the kept one hidden, none is left.
        audio.gameObject.SetActive(false);
        Assert.Null(GameObject.Find("AudioManager"));
    }

    [Fact]
    public void WalkingSoundsAtMostOncePerOnePointTwoSeconds()
    {
        Program.Load("main");
        // The second call at once is silent, and so is one 1.1 seconds later; after 1.3 seconds a
        // second walk sound plays.
        AudioManager.instance.walkAudio();
        AudioManager.instance.walkAudio();
        Program.Run(1.1f);
        AudioManager.instance.walkAudio();
        Assert.Single(Lines, "AudioSource.PlayOneShot walk");
        Program.Run(0.2f);
        AudioManager.instance.walkAudio();
        Assert.Equal(2, Lines.Count(line => line == "AudioSource.PlayOneShot walk"));
    }

    [Fact]
    public void TimedSoundAndAnimationPlayOnceAfterTheirDelay()
    {
        Program.Load("GameScene_4");
        // Load already ran 0.1 seconds, so at 0.9 seconds in, the 1-second delay has not passed.
        Program.Run(0.8f);
        Assert.DoesNotContain("AudioSource.Play credits", Lines);
        Program.Run(5);
        Assert.Single(Lines, "AudioSource.Play credits");
        Assert.Single(Lines, line => line.EndsWith("ending 动画结束"));
    }

    [Fact]
    public void CreditsGrowOneCharacterAStepAndQuitAtThirtySeconds()
    {
        Program.Load("GameScene_4");
        TextMesh credits = Find<TextMesh>("Credits");
        Program.Run(0.9f);
        Assert.Equal("", credits.text);
        Program.Run(1);
        int shown = credits.text.Length;
        // A step is fixedTime, 0.1 s: two frames to reach it and one to show the next character.
        Program.Run(3 * Program.Step - 0.01f);
        Assert.Equal(shown + 1, credits.text.Length);
        // About 2.14 seconds have run here; 26 more make about 28.14, short of thirty, and 2.5
        // more make about 30.64, past it.
        Program.Run(26);
        Assert.EndsWith("the team.", credits.text);
        Assert.False(Engine.quit);
        Program.Run(2.5f);
        Assert.True(Engine.quit);
        Assert.Contains("quit", Lines);
    }

    [Fact]
    public void FrameTimerMarksALeftClick()
    {
        Program.Load("GameScene_4");
        // The press takes effect on the next frame, where GetMouseButtonDown(0) is true, so
        // exactly one timing line is logged.
        Input.Press(0);
        Program.Run(Program.Step);
        Assert.Single(Lines, line => line.StartsWith("注意此处 时间"));
    }
}
