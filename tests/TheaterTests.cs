/*
 * Drives the story and ending scripts through xUnit scenarios: the newTheater cutscene player
 * storyMana2 and its typing boxes, the five English cutscenes, the friends' final-quest triggers,
 * the closing scene and the heaven-garden walk. Each test builds the objects a script expects with
 * the static helpers at the bottom. It then advances the scene with Host frames, timed runs, taps,
 * clicks and direct calls to the scripts' advance methods. Assertions read PlayerStats, parameters
 * and the active scene name. Most scenes leave by first showing a mask and then loading the next
 * scene about 2 seconds later; testScene is active until something loads.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TheaterTests : World
{
    [Fact]
    public void J4_theater_plays_scene_0_line_by_line_and_returns_to_the_room()
    {
        // Plays scene 0. backIchi is set to a non-zero value so the final check shows that the
        // theater clears it.
        PlayerStats.valueIn2 = 0;
        PlayerStats.backIchi = new Vector3(5, 5, 0);
        storyMana2 m = Theater();
        Host.Frame();
        // First line: side B speaks; both portraits enter and fade up.
        Assert.Equal("image/backgrounds/ヘブゴデ背景310124追加01", m.background.sprite.name);
        Assert.True(m.hanacB.gameObject.activeSelf);
        Assert.False(m.hanacA.gameObject.activeSelf);
        // The speaker's portrait is at full brightness (r 1) and the listener's is dimmed to 0.5.
        // Both start off screen beyond x ±6.5 and slide toward their rest places at ±4.
        Assert.Equal(1f, Look(m.sideB).color.r);
        Assert.Equal(0.5f, Look(m.sideA).color.r);
        Assert.Equal("image/pictures/CocoaNormal", Look(m.sideA).sprite.name);
        Assert.Equal("image/pictures/Mamori00", Look(m.sideB).sprite.name);
        Assert.True(m.sideA.transform.position.x < -6.5f && m.sideB.transform.position.x > 6.5f);
        // A tap while the line is typing completes it rather than skipping it.
        m.nextStage();
        Assert.Equal("ようこそ、我が家族に！これからよろしくね。", m.hanacB.tty.text);
        Assert.True(m.hanacB.endPoint.activeSelf);
        // One second in 20 ms steps is enough for both portraits to reach ±4 and for the faded-in
        // one to reach full alpha.
        Host.Run(1f, 0.02f);
        Assert.Equal(-4f, m.sideA.transform.position.x, 3);
        Assert.Equal(4f, m.sideB.transform.position.x, 3);
        Assert.Equal(1f, Look(m.sideA).color.a);
        // The first call moves to line two and starts typing it; the second completes it. A line
        // that is still typing always takes two calls.
        m.nextStage();
        m.nextStage();
        Assert.Equal("娘が1人いて貴方と過ごすのを楽しみにしているわ。", m.hanacB.tty.text);
        // Third line: side A speaks with a new face and nods; B names no image and keeps hers.
        m.nextStage();
        Assert.True(m.hanacA.gameObject.activeSelf);
        Assert.False(m.hanacB.gameObject.activeSelf);
        Assert.Equal(1f, Look(m.sideA).color.r);
        Assert.Equal(0.5f, Look(m.sideB).color.r);
        Assert.Equal(1, Look(m.sideA).sortingOrder);
        Assert.Equal(0, Look(m.sideB).sortingOrder);
        Assert.Equal("image/pictures/CocoaHappy", Look(m.sideA).sprite.name);
        Assert.Equal("image/pictures/Mamori00", Look(m.sideB).sprite.name);
        // No frames run during this wait, so the nod offset yyy is expected to reach -10 on
        // wall-clock time within 2 seconds.
        Assert.True(SpinWait.SpinUntil(() => m.sideA.yyy == -10f, 2000));
        // Completing the third line and advancing past the last one shows the exit mask and hides
        // the speaking box.
        m.nextStage();
        m.nextStage();
        Assert.True(m.mask.activeSelf);
        Assert.False(m.hanacA.gameObject.activeSelf);
        // By 1.9 seconds side A has faded to alpha 0 but the scene has not changed. The room loads
        // by 2.1 seconds, with backIchi reset to zero and seven sounds played in all.
        Host.Run(1.9f, 0.02f);
        Assert.Equal(0f, Look(m.sideA).color.a);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("room1Scene", SceneManager.GetActiveScene().name);
        Assert.Equal(Vector3.zero, PlayerStats.backIchi);
        Assert.Equal(7, m.GetComponent<AudioSource>().playCount);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J5_english_cutscenes_advance_on_clicks_after_the_lock_and_go_to_the_room()
    {
        (Type story, int steps)[] stories = { (typeof(story1), 4), (typeof(story2), 5), (typeof(story3), 6), (typeof(story4), 8), (typeof(story5), 9) };
        // A story of n steps needs n - 1 rounds of clicks before its end mask shows.
        foreach ((Type story, int steps) in stories)
        {
            NewScene(story.Name);
            // The component is fetched as MonoBehaviour and held as dynamic. That way the same
            // field assignments work for each story type and are bound by name at run time.
            dynamic s = Host.Make(story.Name, null, story).GetComponent<MonoBehaviour>();
            s.chkPoint = Obj("chkPoint");
            GameObject endMask = Obj("endMask");
            endMask.SetActive(false);
            s.endMask = endMask;
            s.ue4 = Portrait("ue4", 3);
            s.unity = Portrait("unity", -3);
            s.msgBox = MessageBox("msgBox");
            s.nameBox = MessageBox("nameBox");
            Host.Frame();
            for (int step = 1; step < steps; step++)
            {
                Click();
                Host.Run(1.4f);
                Assert.Equal(story.Name, SceneManager.GetActiveScene().name);
                Click();
            }
            Assert.True(endMask.activeSelf);
            // Once the end mask shows, 1.4 seconds are enough to reach room1Scene.
            Host.Run(1.4f);
            Assert.Equal("room1Scene", SceneManager.GetActiveScene().name);
        }
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J6_tapping_Chinos_final_quest_opens_her_ending()
    {
        GameObject panel = UiCanvas();
        AudioSource succ = Make<AudioSource>("succAudio");
        PlayerStats.QuestChino = 8;
        PlayerStats.ChinoQuestLevel = 1000;
        finalScripts f = Final("Chino");
        // With the UI panel shown the tap must do nothing, leaving valueIn2 at 0.
        panel.SetActive(true);
        Host.Frame();
        // Uses != rather than Assert.NotNull because a destroyed Unity object is still a non-null
        // reference; only the overloaded operator reports it as null.
        Assert.True(f != null);
        Host.Tap(f.gameObject);
        Assert.Equal(0, PlayerStats.valueIn2);
        panel.SetActive(false);
        Host.Frame();
        // Quest 8 at level 1000 is Chino's last stage. The tap opens scene 18, moves the quest to
        // 9, resets the level, sets ChinoFix to 1, records ending 100 and plays the success sound
        // once.
        Host.Tap(f.gameObject);
        Assert.Equal(18, PlayerStats.valueIn2);
        Assert.Equal(9, PlayerStats.QuestChino);
        Assert.Equal(0, PlayerStats.ChinoQuestLevel);
        Assert.Equal(1, PlayerStats.ChinoFix);
        Assert.Equal(100, PlayerStats.endStory);
        Assert.Equal(1, succ.playCount);
        Assert.True(f.mask.activeSelf);
        Host.Run(1.9f);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("newTheater", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J7_ending_saves_with_no_home_and_returns_to_the_first_scene_at_10_s()
    {
        FloatTextPrefab();
        // Home 2 is set before the ending so the reload at the end can show that the save replaced
        // it.
        parameters.home = 2;
        finalSceneScp f = Make<finalSceneScp>("final");
        f.thankyouPlane = Obj("thanks");
        f.mask = Obj("mask");
        f.mask.SetActive(false);
        // Just before 10 seconds the thank-you plane is hidden, the mask is up and the save
        // message is shown, but the scene has not changed. firstScene follows by 10.2 seconds.
        Host.Run(9.9f, 0.02f);
        Assert.False(f.thankyouPlane.activeSelf);
        Assert.True(f.mask.activeSelf);
        Assert.Contains("セーブ中...", Messages());
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Host.Run(0.3f, 0.02f);
        Assert.Equal("firstScene", SceneManager.GetActiveScene().name);
        // The save holds home -1, so the title sends a new start to the home picker.
        parameters.home = 2;
        Assert.True(PlayerStats.loadingGame());
        Assert.Equal(-1, parameters.home);
    }

    [Fact]
    public void J8_home_4_walk_and_talk_end_with_two_clothes_and_scene_64()
    {
        parameters.home = 4;
        heavenGardemTheater g = Garden();
        stickScript stick = g.controlPlane.GetComponent<stickScript>();
        Host.Frame();
        // In home 4 the standing witch's Animator is expected to get mission 1.
        Assert.Equal(1, g.witchStand.GetComponent<Animator>().GetInteger("mission"));
        Press(g);
        Assert.True(g.controlPlane.activeSelf);
        // Dragging 100 units left on the stick gives a non-zero input direction, which the next
        // step must clear.
        Host.Drag(g.controlPlane, new Vector2(500, 500), new Vector2(400, 500), false);
        Assert.NotEqual(Vector3.zero, stick.InputDirection);
        // The camera at x -55 brings the checkpoint at x -60 into view.
        Walk(-55);
        // The checkpoint is in view: the stick hides and lets go, Chino talks.
        Assert.False(g.controlPlane.activeSelf);
        Assert.Equal(Vector3.zero, stick.InputDirection);
        Assert.True(g.hanacB.gameObject.activeSelf);
        // hanacA is put 3 units right of the camera at -55. After the camera moves to -80 it is
        // expected at -77, which keeps the same offset.
        g.hanacA.transform.position = new Vector3(-52, 3, 0);
        // Eight presses, each two advance calls, play the talk to its end and bring the stick
        // back.
        for (int i = 0; i < 8; i++) Press(g);
        Assert.True(g.controlPlane.activeSelf);
        // Her box keeps its place beside the camera as it walks.
        Walk(-80);
        Assert.Equal(new Vector3(-77, 3, 0), g.hanacA.transform.position);
        // Reaching x -95 ends the walk: maskR3 is fully opaque and the mask is up. Within 2.1
        // seconds newTheater opens with scene 64, and the wardrobe holds two more clothes.
        int clothes = memo.wardrobe.Count;
        Walk(-95);
        Assert.Equal(1f, g.maskR3.color.a);
        Assert.True(g.mask.activeSelf);
        Host.Run(2.1f);
        Assert.Equal("newTheater", SceneManager.GetActiveScene().name);
        Assert.Equal(64, PlayerStats.valueIn2);
        Assert.Equal(clothes + 2, memo.wardrobe.Count);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J8_other_homes_follow_the_witch_and_clear_the_garden()
    {
        parameters.home = 1;
        // Home 1 takes the route where the player follows the witch instead of talking to Chino.
        PlayerStats.ChinoQuestLevel = 1000;
        heavenGardemTheater g = Garden();
        Host.Frame();
        Press(g);
        Walk(0);
        // The witch is in view: talk.
        Assert.False(g.controlPlane.activeSelf);
        Assert.True(g.hanacB.gameObject.activeSelf);
        Press(g);
        Assert.True(g.controlPlane.activeSelf);
        // She goes off and on screen until the checkpoint shows.
        foreach (float x in new float[] { 0, 30, 0, 30, 0, -55 }) Walk(x);
        Assert.False(g.controlPlane.activeSelf);
        // Eleven presses finish the last talk, which raises the mask and the explanation text.
        for (int i = 0; i < 11; i++) Press(g);
        Assert.True(g.mask.activeSelf);
        Assert.True(g.expText.activeSelf);
        // The clear flags are set between 4.8 and 5.1 seconds, along with the move to newTheater
        // for scene 10.
        Host.Run(4.8f);
        Assert.False(parameters.isClear);
        Host.Run(0.3f);
        Assert.True(PlayerStats.dmsOpen && PlayerStats.isHeavenGarden && parameters.isClear);
        Assert.Equal("newTheater", SceneManager.GetActiveScene().name);
        Assert.Equal(10, PlayerStats.valueIn2);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J9_secret_object_opens_scene_20_unless_the_UI_covers_it()
    {
        GameObject panel = UiCanvas();
        // Same panel rule as J6: only with the panel hidden does the tap open scene 20 in
        // newTheater.
        testScript t = Make<testScript>("secret");
        panel.SetActive(true);
        Host.Frame();
        Host.Tap(t.gameObject);
        Assert.Equal(0, PlayerStats.valueIn2);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        panel.SetActive(false);
        Host.Frame();
        Host.Tap(t.gameObject);
        Assert.Equal(20, PlayerStats.valueIn2);
        Assert.Equal("newTheater", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void storyMana2_sends_each_scene_number_to_its_next_scene()
    {
        (int scene, string next)[] routes = { (64, "finalend"), (19, "endPlaneScene"), (38, "endPlaneScene"), (47, "endPlaneScene"), (58, "endPlaneScene"), (99, "endPlaneScene"), (20, "newTheater") };
        // Scene 20 comes last because it sets valueIn2 to 21, which the checks after the loop rely
        // on.
        foreach ((int scene, string next) in routes)
        {
            PlayerStats.valueIn2 = scene;
            PlayThrough();
            Assert.Equal(next, SceneManager.GetActiveScene().name);
        }
        // Scene 20 hands over to scene 21, which ends the day on the end plane.
        Assert.Equal(21, PlayerStats.valueIn2);
        PlayThrough();
        Assert.Equal("endPlaneScene", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void storyMana2_scene_number_without_lines_goes_straight_to_the_exit()
    {
        // Scene 7 has no lines, so the first frame goes straight to the mask and dayEnd loads
        // within 2.1 seconds.
        PlayerStats.valueIn2 = 7;
        storyMana2 m = Theater();
        Host.Frame();
        Assert.True(m.mask.activeSelf);
        Assert.False(m.hanacA.gameObject.activeSelf || m.hanacB.gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal("dayEnd", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void finalScripts_stays_only_at_the_last_stage_and_each_friend_opens_her_own_ending()
    {
        UiCanvas();
        // The last stage differs per friend: Chino 8, Syaro 6, Lisa 7, Chiya 7. All need quest
        // level 1000, so Chino's 999 is expected to remove her trigger on the first frame.
        PlayerStats.QuestChino = 8;
        PlayerStats.ChinoQuestLevel = 999;
        PlayerStats.QuestSyaro = 6;
        PlayerStats.SyaroQuestLevel = 1000;
        PlayerStats.QuestLisa = 7;
        PlayerStats.LisaQuestLevel = 1000;
        PlayerStats.QuestChiya = 7;
        PlayerStats.ChiyaQuestLevel = 1000;
        finalScripts chino = Final("Chino"), syaro = Final("Syaro"), lisa = Final("Lisa"), chiya = Final("Chiya");
        Host.Frame();
        // Checked with == for the same reason as the != check in J6: only the overloaded operator
        // reports a destroyed object as null.
        Assert.True(chino == null);
        Host.Tap(syaro.gameObject);
        // Syaro's ending opens scene 46 and records endStory 103.
        Assert.Equal((46, 7, 0, 1, 103), (PlayerStats.valueIn2, PlayerStats.QuestSyaro, PlayerStats.SyaroQuestLevel, PlayerStats.SyaroFix, PlayerStats.endStory));
        // An ending already recorded is kept.
        Host.Tap(lisa.gameObject);
        Assert.Equal((57, 8, 0, 1, 103), (PlayerStats.valueIn2, PlayerStats.QuestLisa, PlayerStats.LisaQuestLevel, PlayerStats.LisaFix, PlayerStats.endStory));
        // With endStory cleared, Chiya's ending records 102 and opens scene 37.
        PlayerStats.endStory = 0;
        Host.Tap(chiya.gameObject);
        Assert.Equal((37, 8, 0, 1, 102), (PlayerStats.valueIn2, PlayerStats.QuestChiya, PlayerStats.ChiyaQuestLevel, PlayerStats.ChiyaFix, PlayerStats.endStory));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void testScript2_types_at_most_one_character_per_40_ms_and_marks_the_end_last()
    {
        testScript2 box = Box("box");
        Host.Frame();
        string line = "0123456789";
        box.setMyText(line);
        Stopwatch clock = Stopwatch.StartNew();
        // After 20 frames the text holds at least one character and no more than one per 40 ms
        // elapsed: at 120 ms that is at most 1 + 3 = 4.
        for (int i = 0; i < 20; i++) Host.Frame();
        Assert.InRange(box.tty.text.Length, 1, 1 + clock.ElapsedMilliseconds / 40);
        // Frames keep running every 10 ms for up to 5 seconds, and the end marker must stay hidden
        // until the whole line is shown.
        while (box.tty.text != line && clock.ElapsedMilliseconds < 5000)
        {
            Assert.False(box.endPoint.activeSelf);
            Thread.Sleep(10);
            Host.Frame();
        }
        Assert.Equal(line, box.tty.text);
        Assert.True(box.endPoint.activeSelf);
    }

    [Fact]
    public void textScript_types_one_character_per_step_and_eases_the_box_alpha()
    {
        textScript box = MessageBox("msgBox");
        Text text = box.GetComponentInChildren<Text>();
        Host.Frame();
        box.setMyText("hey");
        // With alphaValues at 0, two frames are expected to type two characters and bring the box
        // alpha to 0.96. By 1.2 seconds the text is complete and the alpha is 0.
        box.alphaValues = 0;
        Host.Frame();
        Host.Frame();
        Assert.Equal("he", text.text);
        Assert.Equal(0.96f, box.GetComponent<Image>().color.a, 4);
        Host.Run(1.2f, 0.02f);
        Assert.Equal("hey", text.text);
        Assert.Equal(0f, box.GetComponent<Image>().color.a);
        Assert.Empty(Host.errors);
    }

    // A new scene with its main camera.
    static void NewScene(string name)
    {
        // Each new scene gets its own main camera, made after the load.
        SceneManager.LoadScene(name);
        MainCamera();
    }

    static SpriteRenderer Look(theaterSctipt p) { return p.GetComponent<SpriteRenderer>(); }

    static testScript2 Box(string name)
    {
        // The Text on the box itself is tty, the typing target; endPoint is the marker that shows
        // once a line is complete.
        testScript2 box = Make<testScript2>(name, typeof(Text));
        box.tty = box.GetComponent<Text>();
        box.endPoint = Child(box.gameObject, "endPoint");
        return box;
    }

    static textScript MessageBox(string name)
    {
        // textScript's text sits on a child; the box itself carries the Image whose alpha the
        // tests read.
        textScript box = Make<textScript>(name, typeof(Image));
        Child(box.gameObject, "text", typeof(Text));
        return box;
    }

    static theaterSctipt Portrait(string name, float x)
    {
        theaterSctipt p = Make<theaterSctipt>(name, typeof(SpriteRenderer));
        p.transform.position = new Vector3(x, 0, 0);
        return p;
    }

    // The newTheater scene as it holds the theater.
    static storyMana2 Theater()
    {
        // Portraits start at their rest places ±4. J4 sees them off screen on the first frame and
        // back at ±4 later.
        testScript2 a = Box("hanacA"), b = Box("hanacB");
        theaterSctipt sideA = Portrait("sideA", -4), sideB = Portrait("sideB", 4);
        storyMana2 m = Make<storyMana2>("storyMana", typeof(AudioSource));
        m.hanacA = a;
        m.hanacB = b;
        m.sideA = sideA;
        m.sideB = sideB;
        m.chkPoint = Obj("chkPoint");
        m.mask = Obj("mask");
        // The mask starts hidden; its turning active marks the end of a scene.
        m.mask.SetActive(false);
        m.background = Make<Image>("background");
        return m;
    }

    // Plays the scene in PlayerStats.valueIn2 to its end in a new theater and waits for the exit.
    static void PlayThrough()
    {
        NewScene("newTheater");
        storyMana2 m = Theater();
        Host.Frame();
        // Advances until the exit mask shows. The 100-call bound stops a scene that never ends
        // from looping forever, and the 2.1 seconds then cover the exit delay.
        for (int i = 0; i < 100 && !m.mask.activeSelf; i++) m.nextStage();
        Host.Run(2.1f);
    }

    static void Click()
    {
        // A press and a release at the origin, each followed by a frame, so the two are seen on
        // different frames.
        Host.Mouse(Vector3.zero, true);
        Host.Frame();
        Host.Mouse(Vector3.zero, false);
        Host.Frame();
    }

    static GameObject UiCanvas()
    {
        // PanelNote under the canvas stands for the UI panel; it starts hidden, and tests show it
        // when they need taps blocked.
        GameObject panel = Child(Canvas(), "PanelNote");
        panel.SetActive(false);
        return panel;
    }

    static finalScripts Final(string who)
    {
        finalScripts f = Make<finalScripts>("final" + who);
        f.whoAmI = who;
        // The mask starts hidden and shows once the ending opens.
        f.mask = Obj("mask" + who);
        f.mask.SetActive(false);
        return f;
    }

    static heavenGardemTheater Garden()
    {
        testScript2 a = Box("hanacA"), b = Box("hanacB");
        heavenGardemTheater g = Make<heavenGardemTheater>("theater");
        g.hanacA = a;
        g.hanacB = b;
        g.witchStand = Obj("witchStand", typeof(Animator));
        g.witchMoving = Obj("witchMoving", typeof(Animator));
        g.controlPlane = Obj("stick", typeof(stickScript));
        g.buttonPlane = Obj("button");
        g.lastChkp = Obj("lastChkp");
        // The last checkpoint at x -60 comes into view with the camera at -55.
        g.lastChkp.transform.position = new Vector3(-60, 0, 0);
        g.mask = Obj("mask");
        g.mask.SetActive(false);
        g.expText = Obj("expText");
        g.expText.SetActive(false);
        g.maskR3 = Make<Image>("maskR3");
        return g;
    }

    // The dialogue button: the first press completes the typing line, the second goes on.
    static void Press(heavenGardemTheater g)
    {
        g.nextSatge();
        g.nextSatge();
        Host.Frame();
    }

    // The player has walked so far that the camera is at x.
    void Walk(float x)
    {
        // z -10 keeps the camera in front of the scene; only x stands for how far the player has
        // walked.
        camera.transform.position = new Vector3(x, 0, -10);
        Host.Frame();
    }
}
