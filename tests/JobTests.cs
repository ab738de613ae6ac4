using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is global, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of the game, then the rules they rest on, each on the scene of
/// the start (example/), loaded afresh and played with its input lines.
/// </summary>
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        // xUnit builds a new instance for each test, so every test starts on a freshly loaded
        // scene.
        Scene.Load();
    }

    /// <summary>Plays the lines; returns what was printed since the last call.</summary>
    string Play(params string[] lines)
    {
        foreach (string line in lines)
            Scene.Step(line);
        string printed = output.ToString();
        // Cleared so that the next call returns only what that call printed.
        output.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>
    /// Throws if no object has that name, rather than returning null.
    /// </summary>
    static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();
    static bool Shows(string text) => Engine.screen.Contains(text);
    /// <summary>
    /// GameObject.Find sees active objects only, so a hidden object counts as not visible just like
    /// a destroyed one.
    /// </summary>
    static bool Visible(string name) => GameObject.Find(name) != null;

    [Fact]
    public void OpeningNoticeFreezesControlsUntilSpace()
    {
        MouseLook look = Get<MouseLook>("Player"), camera = Get<MouseLook>("Main Camera");
        CharacterMotor motor = Get<CharacterMotor>("Player");
        // Ten seconds pass and the notice is still up: only Space dismisses it.
        Play("wait 10");
        Assert.True(Shows("(Press Space to continue)"));
        Assert.False(look.enabled || camera.enabled || motor.canControl || motor.jumping.enabled);
        Play("Space", "");
        Assert.False(Shows("(Press Space to continue)"));
        Assert.True(look.enabled && camera.enabled && motor.canControl);
        // Jumping comes back one frame after the other controls, hence the extra empty line.
        Assert.False(motor.jumping.enabled);
        Play("");
        Assert.True(motor.jumping.enabled);
    }

    [Fact]
    public void TalksFadeAfterTheirDelay()
    {
        // Still shown after 3.9 seconds, gone after 4.0.
        Play("Space", "touch Player npc1", "wait 3.9");
        Assert.True(Shows("I lost my phone! Could you find it for me?"));
        Play("wait 0.1");
        Assert.False(Shows("I lost my phone! Could you find it for me?"));
    }

    [Fact]
    public void NoticeTimersSoundsAndPause()
    {
        NoticeBox notice = Get<NoticeBox>("__GameMaster");
        Play("Space");
        notice.addMessage("first", false, true, 1, 2);
        Assert.Contains("__GameMaster sound plays", Play("wait 1"));
        notice.addMessage("second", false, false, 1, 2);
        Play("wait 1.5");
        Assert.True(Shows("second"));
        // The 5 paused seconds do not count. The notice goes after 2 seconds of unpaused play in
        // all (1.5 + 0.5).
        Play("Escape", "wait 5");
        Assert.True(Shows("second"));
        Play("Escape", "wait 0.5");
        Assert.False(Shows("second"));
    }

    [Fact]
    public void MissionPanelListsActiveMissionsAndMinimizes()
    {
        Play("Space", "touch Player npc1", "touch Player npc3");
        // The panel text is the slot number, the name, a line holding one space, then the
        // description.
        Assert.True(Shows("1. Lost phone\n \nFind the phone somewhere in the house.\n \n"));
        Assert.True(Shows("2. Cola\n \nFetch a can of cola.\n \n"));
        Assert.True(Shows("Potatoes: 0/10") && Shows("Missions: 0/8"));
        Play("Tab");
        Assert.True(Shows("[missions]") && Shows("[Tab]"));
        Assert.False(Shows("Missions: 0/8"));
        Play("Tab");
        Assert.True(Shows("Missions: 0/8"));
    }

    [Fact]
    public void TouchingAnNpcStartsItsMissionWithItsProps()
    {
        Play("Space", "touch Player npc1");
        // -1 marks an empty slot. The first mission taken fills slot 0.
        Assert.Equal(new[] { 0, -1, -1 }, Get<MissionControl>("__GameMaster").enabledMissions);
        Assert.True(Shows("I lost my phone! Could you find it for me?"));
        Assert.Contains(GameObject.Find("smartphone").transform.position,
            GameObject.FindGameObjectsWithTag("phoneLocation").Select(spot => spot.transform.position));
        Assert.Contains("ghettoblaster sound plays on loop", Play("touch Player npc6", "touch Player npc4"));
        Assert.True(Visible("puunkantojuttu"));
    }

    [Fact]
    public void AMissionWaitsForAFreeSlot()
    {
        MissionControl control = Get<MissionControl>("__GameMaster");
        Play("Space", "touch Player npc2");
        // npc2 starts unavailable, so touching it starts nothing.
        Assert.Equal(new[] { -1, -1, -1 }, control.enabledMissions);
        Play("touch Player npc1", "touch Player npc3", "touch Player npc4", "touch Player npc6");
        // All three slots are full, so the fourth mission (id 5) waits and its ghettoblaster stays
        // hidden.
        Assert.Equal(new[] { 0, 2, 3 }, control.enabledMissions);
        Assert.False(Visible("ghettoblaster"));
        // Delivering the cola frees slot 1. The following empty frame lets the waiting mission 5
        // take it.
        Play("touch Player kolatolkki", "touch Player npc3", "");
        Assert.Equal(new[] { 0, 5, 3 }, control.enabledMissions);
        Assert.True(Visible("ghettoblaster"));
    }

    [Fact]
    public void DeliveringTheItemCompletesTheMission()
    {
        Player player = Get<Player>("Player");
        Play("Space", "touch Player npc1", "touch Player smartphone");
        Assert.Equal("smartphone", player.currentItem.name);
        Play("touch Player npc1");
        Assert.True(Get<Mission1>("npc1").completed);
        Assert.Null(player.currentItem);
        Assert.Equal(new Vector3(1, 1, 0), GameObject.Find("smartphone").transform.position);
    }

    [Fact]
    public void AWrongItemOrNoneDeliversNothing()
    {
        Play("Space", "touch Player npc3", "touch Player npc3", "touch Player vessapaperi", "touch Player npc3",
            "touch Player kolatolkki");
        Assert.False(Get<Mission3>("npc3").completed);
        Assert.Equal("vessapaperi", Get<Player>("Player").currentItem.name);
    }

    [Fact]
    public void CompletingAMissionPaysAndChainsTheNext()
    {
        MissionControl control = Get<MissionControl>("__GameMaster");
        Play("Space", "touch Player npc1", "touch Player smartphone", "touch Player npc1");
        Assert.Equal(new[] { -1, -1, -1 }, control.enabledMissions);
        // The completed mission's slot and mark are cleared. Its nextID of 1 makes the second NPC
        // available and shows its mark.
        Assert.False(Visible("huutomerkki1"));
        Assert.Equal(1, Get<Player>("Player").money);
        Assert.Equal(1, Get<Score>("__GameMaster").missions);
        Assert.True(Shows("Missions: 1/8") && Shows("My phone! Thank you."));
        Assert.True(Visible("huutomerkki2"));
        Play("touch Player npc2");
        Assert.Equal(new[] { 1, -1, -1 }, control.enabledMissions);
    }

    [Fact]
    public void AMissionWithoutAnNpcStillCompletes()
    {
        Mission7 trash = Get<Mission7>("npc7");
        // With no NPC left, completing must not depend on ai or aicontrol.
        trash.ai = null;
        trash.aicontrol = null;
        Play("Space");
        // There is no NPC to touch, so the mission is started directly. The empty lines give the
        // frames in which the mopping is counted.
        Get<MissionControl>("__GameMaster").startMission(6);
        Play("", "touch moppi trash1", "touch moppi trash2", "");
        Assert.True(Shows("Missions: 1/8") && Shows("Spotless!"));
        Assert.Equal(1, Get<Player>("Player").money);
    }

    [Fact]
    public void TheEighthMissionShowsTheAllMissionsMessage()
    {
        Play("Space", "touch Player npc1", "touch Player smartphone", "touch Player npc1",
            "touch Player npc2", "touch Player vessapaperi", "touch Player npc2",
            "touch Player npc3", "touch Player kolatolkki", "touch Player npc3",
            "touch Player npc4", "touch Player puunkantojuttu", "touch Player kiuas",
            "touch Player npc5", "touch Player kiuas",
            "touch Player npc6", "touch ghettoblaster tz_Pool",
            "touch Player npc7", "touch moppi trash1", "touch moppi trash2",
            "touch Player npc8", "touch Player hiustenkuivaaja");
        // The hair dryer mission is only open after the toilet paper one (nextID 7), so it is done
        // last.
        Assert.True(Shows("Missions: 7/8"));
        Play("touch Player npc8");
        Assert.True(Shows("Missions: 8/8"));
        Assert.Contains(Engine.screen, text => text.StartsWith("All missions complete!"));
    }

    [Fact]
    public void WoodThenSteamFinishTheSaunaMissions()
    {
        Kiuas kiuas = Get<Kiuas>("kiuas");
        Play("Space", "touch Player npc4", "touch Player kiuas");
        Assert.False(kiuas.ready);
        Play("touch Player puunkantojuttu", "touch Player kiuas");
        Assert.True(kiuas.ready);
        // Delivered firewood is moved onto the stove.
        Assert.Equal(kiuas.transform.position, GameObject.Find("puunkantojuttu").transform.position);
        Assert.True(Shows("Missions: 1/8"));
        Assert.Contains("saunaSmoke emits", Play("touch Player npc5", "touch Player kiuas"));
        Assert.True(Shows("Missions: 2/8"));
    }

    [Fact]
    public void TheGhettoblasterInThePoolEndsMission6()
    {
        // Only the pool ends the mission. Touching another object does not.
        Play("Space", "touch Player npc6", "touch ghettoblaster moppi");
        Assert.False(Get<Mission6>("npc6").completed);
        string printed = Play("touch ghettoblaster tz_Pool");
        Assert.Contains("explosion shown", printed);
        Assert.Contains("ghettoblaster sound stops", printed);
        Assert.True(Shows("Missions: 1/8"));
    }

    [Fact]
    public void MoppingAllTheTrashEndsMission7()
    {
        Play("Space", "touch Player npc7");
        Assert.True(Visible("trash1") && Visible("trash2"));
        Play("touch moppi trash1", "");
        Assert.Null(Engine.Find("trash1"));
        Assert.False(Get<Mission7>("npc7").completed);
        // Each trash piece goes one frame after it is mopped, so the mission ends only after the
        // frame that follows the last one.
        Play("touch moppi trash2", "");
        Assert.True(Shows("Missions: 1/8"));
    }

    [Fact]
    public void TouchingAPotatoCollectsIt()
    {
        // Only three potatoes exist, yet the count is out of 10.
        Play("Space", "touch Player potato1", "touch Player potato2");
        Assert.True(Shows("Potatoes: 2/10"));
        Assert.Null(Engine.Find("potato1"));
    }

    [Fact]
    public void PauseMenuFreezesTheGameAndSetsOptions()
    {
        MouseLook look = Get<MouseLook>("Player"), camera = Get<MouseLook>("Main Camera");
        Play("Space", "Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(look.enabled || camera.enabled);
        Assert.True(Screen.showCursor && Shows("Paused"));
        Assert.False(Shows("Missions: 0/8"));
        // The stub clamps the slider value to the slider's range. One slider sets both the
        // player's and the camera's sensitivity.
        Play("slide 1 10", "slide 2 0.3");
        Assert.Equal(6, look.sensitivityX);
        Assert.Equal(6, camera.sensitivityY);
        Assert.Equal(0.3f, AudioListener.volume);
        string[] buttons = { "Very low", "Low", "Medium", "Medium +", "High", "Very high" };
        // Buttons in this order map to QualityLevel 0 to 5, Fastest to Fantastic.
        for (int level = 0; level < buttons.Length; level++)
        {
            Play("click " + buttons[level]);
            Assert.Equal((QualityLevel)level, QualitySettings.currentLevel);
        }
        Play("click Resume", "");
        Assert.Equal(1, Time.timeScale);
        Assert.True(look.enabled && camera.enabled && !Screen.showCursor && Shows("Missions: 0/8"));
        // Exit Game loads level 0, which also ends Scene.Main's loop, and it puts timeScale back
        // to 1 though the game was paused.
        Play("Escape", "click Exit Game");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }
}
