/*
 * Drives the work portal, the cafe shift, the customer rush and the exam through their whole
 * flows, and checks the results in PlayerStats, in the floating messages and in the active scene.
 * Each scene's objects are built by hand on top of the reset state that the World constructor
 * prepares. Portal, Cafe, Customer, Rush and Exam assign the fields whose positions or links
 * matter. Wire then fills every still-empty public field of a chosen type by reflection. Host
 * taps, drags, clicks and triggers stand in for player input, and Host.Run advances simulated
 * seconds so timed steps and scene loads happen.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Work and exam jobs J23-J26: the work portal, the cafe shift, the customer rush and the exam.</summary>
public class WorkTests : World
{
    // J23 toJobs

    [Fact]
    public void J23_a_paid_portal_hands_its_venue_and_bonuses_over_and_opens_its_scene_2_s_later()
    {
        toJobs p = Portal("newjobScene");
        p.setIchi = 1; p.setFixedGolds = 300; p.setFixedExp = 40; p.needChiya = 50;
        PlayerStats.ChiyaFix = 30; PlayerStats.ChiyaTmp = 25;
        // The heart count is saved so the paid tap can be shown to cost exactly 100.
        int heart = PlayerStats.heart;
        Host.Tap(p.gameObject);
        Assert.Empty(Messages());
        Assert.Equal(heart - 100, PlayerStats.heart);
        Assert.Equal(5, PlayerStats.ChiyaTmp);
        Assert.Equal((1, 300, 40), (PlayerStats.valueIn3, PlayerStats.valueIn4, PlayerStats.valueIn5));
        // testScene is World's default scene, so the portal records the scene it was tapped in.
        Assert.Equal("testScene", PlayerStats.nowMapName);
        Assert.True(p.mask.activeSelf);
        // 1.9 s is not enough for the load; the extra 0.2 s crosses the 2 s mark.
        Host.Run(1.9f);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("newjobScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J23_a_portal_shows_only_the_first_shortfall_study_hearts_then_each_friend_in_turn()
    {
        toJobs p = Portal("newjobScene");
        // Each later tap fixes one shortfall, and Messages() keeps every earlier text, so the five
        // texts show which check fails first on each tap.
        p.needChiya = 10; p.needSyaro = 10; p.needLisa = 10;
        PlayerStats.nowDayPass = 1;
        PlayerStats.heart = 99;
        Host.Tap(p.gameObject);
        PlayerStats.Achievement = 100;
        Host.Tap(p.gameObject);
        PlayerStats.heart = 100;
        Host.Tap(p.gameObject);
        PlayerStats.ChiyaTmp = 10;
        Host.Tap(p.gameObject);
        PlayerStats.SyaroFix = 10;
        Host.Tap(p.gameObject);
        Assert.Equal(new[] { "学力不足", "ハート不足(100必要)", "好感度不足(チヤ:10)", "好感度不足(シャロ:10)", "好感度不足(リサ:10)" }, Messages());
        // Failed taps spend nothing and never raise the mask.
        Assert.Equal(100, PlayerStats.heart);
        Assert.Equal(10, PlayerStats.ChiyaTmp);
        Assert.False(p.mask.activeSelf);
    }

    [Fact]
    public void J23_the_exam_portal_skips_the_study_check_and_finishes_Chiyas_quest_when_it_loads()
    {
        // No needs are set, so only the quest state changes; ChiyaQuestLevel moves from 0 to 1000
        // only after the scene load.
        toJobs p = Portal("newtestsScene");
        PlayerStats.nowDayPass = 1;
        PlayerStats.QuestChiya = 2;
        Host.Tap(p.gameObject);
        Assert.Empty(Messages());
        Assert.Equal(0, PlayerStats.ChiyaQuestLevel);
        Host.Run(2.1f);
        Assert.Equal("newtestsScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1000, PlayerStats.ChiyaQuestLevel);
    }

    // J24 newjobManager, newjobNPCScript, isCakeScript

    [Fact]
    public void J24_the_stick_carries_a_cake_to_a_customer_a_card_finishes_her_and_the_shift_pays()
    {
        // This stands in for the setIchi value a portal would have handed over.
        PlayerStats.valueIn3 = 1;
        newjobManager m = Cafe(-4);
        // The customer sits at x 1.5 and walks in from x 7. Cafe's Wire calls don't fill
        // newjobNPCScript fields, so NPC1 is assigned here.
        newjobNPCScript npc = m.NPC1 = Customer(1.5f, 7);
        m.card00.numbers = 3;
        // 3.5 s covers the intro before the cake arm and the stick appear.
        Host.Run(3.5f);
        Assert.True(m.amausa.activeSelf);
        Assert.True(m.vjStick.gameObject.activeSelf);
        Assert.True(m.cakeArm.activeSelf);
        // The stick is held to the right for 20 s and then returned to the centre. Cocoa, starting
        // at x -4, should stop near the seat.
        Host.Drag(m.vjStick.gameObject, new Vector2(0, 0), new Vector2(100, 0), false);
        Host.Run(20);
        Host.Drag(m.vjStick.gameObject, new Vector2(0, 0), new Vector2(0, 0), true);
        Assert.InRange(m.Cocoa.transform.position.x, 0.5f, 2.5f);
        // The camera's x tracks Cocoa's x.
        Assert.Equal(m.Cocoa.transform.position.x, camera.transform.position.x);
        Assert.True(npc.cakeOBJ.activeSelf);
        Assert.False(m.cakeArm.activeSelf);
        Host.Click(m.card00.gameObject);
        Host.Run(15);
        Assert.Equal(2, m.card00.numbers);
        Assert.Equal("fin", npc.tty.text);
        // 3.5 + 20 + 15 + 105 = 143.5 s in total, which runs past the end of the shift.
        Host.Run(105);
        Assert.True(m.EndPlane.activeSelf);
        Assert.Equal("image/backgrounds/itemplus62", m.rankIMG.sprite.name);
        Assert.Contains("200points\n客数 : 1", m.endTty.text);
        // Integer division: 200 / 3 + 100 = 166 gold and 200 / 2 + 100 = 200 exp.
        Assert.Equal((200 / 3 + 100, 200 / 2 + 100), (PlayerStats.Golds, PlayerStats.Exps));
        // The shift ends in room1Scene, not in the scene the portal recorded.
        Assert.Equal("room1Scene", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J24_the_shift_rank_pays_the_gold_bonus_from_valueIn4_and_the_exp_bonus_from_valueIn5()
    {
        // Furniture starts from World's copied first set, so only these two values raise the
        // score. 100 + 400 = 500 points.
        memo.wardrobe[0].Enchantment = 5;
        memo.wardrobe[0].Remodeling = 2;   // +400 to the 100 points: rank F
        PlayerStats.valueIn4 = 1000;
        PlayerStats.valueIn5 = 70;
        newjobManager m = Cafe(-2);
        // No customer and no input; 140 s only lets the shift run out.
        Host.Run(140);
        Assert.Equal("image/backgrounds/itemplus61", m.rankIMG.sprite.name);
        Assert.Equal(1000 + 500 / 3, PlayerStats.Golds);
        Assert.Equal(70 + 500 / 2, PlayerStats.Exps);
    }

    // J25 jobScriptManager, jobNpcs, jobScript, testCards

    [Fact]
    public void J25_customers_walk_in_a_card_spends_and_hits_and_the_round_pays_and_returns()
    {
        // One click of the basic card takes 2 of each, so 10 falls to 8.
        PlayerStats.sora = PlayerStats.star = PlayerStats.luna = 10;
        jobScriptManager m = Rush(p => p.setIchi = 2);
        jobScript card = Make<jobScript>("card0", typeof(Image));
        card.img = card.GetComponent<Image>();
        Host.Run(3.5f);
        Assert.True(m.Pururu.activeSelf);
        // After 3.5 s, exactly one customer has been cloned from the prefab that Rush registers.
        jobNpcs c = Assert.Single(Host.All<jobNpcs>());
        Assert.Equal(1, c.Level);
        float x = c.transform.position.x;
        Host.Click(card.gameObject);
        Host.Frame();
        // A hit pushes the customer left and takes HP, but doesn't finish her.
        Assert.True(c.transform.position.x < x);
        Assert.InRange(c.nowHp, 1, c.baseHp - 1);
        Assert.Equal((8, 8, 8), (PlayerStats.sora, PlayerStats.star, PlayerStats.luna));
        Host.Run(110);
        Assert.True(m.rankE.activeSelf);
        Assert.Equal((1, 10), (PlayerStats.Golds, PlayerStats.Exps));
        // The round returns to testScene, the scene the portal was tapped in.
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J25_testCards_hit_the_jobNpcs_customers_and_recover_the_managers_time()
    {
        // Two cards take 70 - 8 = 62 stars in total; jobSkillWorld 1 is set before the rush is
        // built.
        PlayerStats.star = 70;
        PlayerStats.jobSkillWorld = 1;
        jobScriptManager m = Rush();
        testCards hit = Make<testCards>("card0", typeof(Image));
        testCards world = Make<testCards>("card4", typeof(Image));
        hit.img = hit.GetComponent<Image>();
        world.img = world.GetComponent<Image>();
        world.cardId = 4;
        // 8.5 s lets two customers in before the cards are used.
        Host.Run(8.5f);
        int left = TimeLeft(m);
        Host.Click(hit.gameObject);
        Host.Click(world.gameObject);
        Host.Frame();
        Assert.Equal(2, Host.All<jobNpcs>().Count);
        Assert.All(Host.All<jobNpcs>(), c => Assert.InRange(c.nowHp, 1, c.baseHp - 1));
        // The card with cardId 4 adds 5 to the time shown.
        Assert.Equal(left + 5, TimeLeft(m));
        Assert.Equal(8, PlayerStats.star);
    }

    [Fact]
    public void J25_the_stop_card_locks_for_its_cooldown_and_halts_customers_once_the_count_is_full()
    {
        // Each accepted stop costs 15 sora. The second click at once is refused by the cooldown,
        // so 45 drops only to 30.
        PlayerStats.sora = 45;
        PlayerStats.jobSkillCupSet = 5;
        Rush();
        jobScript stop = Make<jobScript>("card5", typeof(Image));
        stop.img = stop.GetComponent<Image>();
        stop.cardId = 5;
        Host.Run(3.5f);
        Transform c = Assert.Single(Host.All<jobNpcs>()).transform;
        Host.Click(stop.gameObject);
        Host.Click(stop.gameObject);
        Assert.Equal(30, PlayerStats.sora);
        // After 3.1 s the cooldown is over and a third stop is accepted.
        Host.Run(3.1f);
        Host.Click(stop.gameObject);
        Assert.Equal(15, PlayerStats.sora);
        float x = c.position.x;
        Host.Run(1.4f);
        // The customer stays still for 1.4 s after that stop and moves again by 1.6 s.
        Assert.Equal(x, c.position.x);
        Host.Run(0.2f);
        Assert.True(c.position.x < x);
    }

    [Fact]
    public void J25_the_rush_pays_the_gold_bonus_from_valueIn4_and_the_exp_bonus_from_valueIn5()
    {
        jobScriptManager m = Rush(p => { p.setFixedGolds = 1000; p.setFixedExp = 70; });
        // This frame runs Start, which resets gamePoints, so the points must be set afterwards.
        Host.Frame();
        PlayerStats.gamePoints = 2500;   // earned in the round (Start has reset them)
        Host.Run(110);
        Assert.True(m.rankC.activeSelf);
        // 2500 / 10 + 1000 = 1250 gold; 2500 + 70 = 2570 exp.
        Assert.Equal(2500 / 10 + 1000, PlayerStats.Golds);
        Assert.Equal(2500 + 70, PlayerStats.Exps);
    }

    // J26 newTestManager, dmsTestItems, schoolScript

    [Fact]
    public void J26_the_hand_goes_to_a_question_cards_finish_it_and_handing_in_grades_the_exam()
    {
        PlayerStats.valueIn5 = 75;
        newTestManager m = Exam();
        Button hand_in = Make<Button>("dasu");
        // The hand-in button is wired to Dasu, as the scene wires it.
        hand_in.onClick.AddListener(m.Dasu);
        // This frame lets schoolScript lay out one paper, so exactly one question exists.
        Host.Frame();
        dmsTestItems q = Assert.Single(Host.All<dmsTestItems>());
        // Half a second of stick up lifts the hand above y 0.3, toward the question at y 0.5.
        Host.Drag(m.vjStick.gameObject, new Vector2(0, 0), new Vector2(0, 100), false);
        Host.Run(0.5f);
        Host.Drag(m.vjStick.gameObject, new Vector2(0, 0), new Vector2(0, 0), true);
        Assert.True(m.hand.transform.position.y > 0.3f);
        // The hand entering the question's collider makes it the target of the cards.
        Host.Trigger(m.hand, q.gameObject);
        // card00 holds 3 uses, and three clicks finish the question. The frame after each click
        // lets it react.
        for (int i = 0; i < 3; i++)
        {
            Host.Click(m.card00.gameObject);
            Host.Frame();
        }
        Assert.Equal("fin", q.tty.text);
        Assert.True(q.endMaru.activeSelf);
        Assert.Equal(10, m.testPoint);
        Host.Click(hand_in.gameObject);
        // 8 s covers grading; Achievement ends at 900 with valueIn5 75, and the scene returns to
        // room1Scene.
        Host.Run(8);
        Assert.Equal("image/backgrounds/itemplus59", m.rankIMG.sprite.name);
        Assert.Equal(900, PlayerStats.Achievement);
        Assert.Equal("room1Scene", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J26_a_card_with_no_question_under_the_hand_is_dropped_and_leaving_a_question_clears_it()
    {
        newTestManager m = Exam();
        Host.Frame();
        dmsTestItems q = Assert.Single(Host.All<dmsTestItems>());
        // The card is clicked before the hand touches any question.
        Host.Click(m.card00.gameObject);
        Host.Frame();
        Host.Trigger(m.hand, q.gameObject);
        Host.Frame();
        // The question keeps "100" and the card keeps its 3 uses, so the click was dropped.
        Assert.Equal("100", q.tty.text);
        Assert.Equal(3, m.card00.numbers);
        // The third argument true makes the hand leave the question, which clears chkNPCIchi.
        Host.Trigger(m.hand, q.gameObject, true);
        Assert.Null(m.chkNPCIchi);
    }

    // The scenes, built as the host would hold them.

    private static toJobs Portal(string toMapName)
    {
        GameObject canvas = Canvas();
        toJobs p = Make<toJobs>("portal");
        p.toMapName = toMapName;
        // The mask stays hidden until a paid tap shows it.
        p.mask = Child(canvas, "mask");
        p.mask.SetActive(false);
        p.AchievementBreakPref = Host.Prefab(null, Obj("achievementBreak"));
        p.heartBreakPref = Host.Prefab(null, Obj("heartBreak"));
        // Shortfall messages are cloned from this prefab, and Messages() reads them back.
        FloatTextPrefab();
        // This frame runs the portal's Start before the test taps it.
        Host.Frame();
        return p;
    }

    /// <summary>
    /// This method isn't static because it links the World's camera.
    /// </summary>
    private newjobManager Cafe(float cocoaX)
    {
        newjobManager m = Make<newjobManager>("scriptmanager");
        m.vjStick = Make<VirtualJoystick>("stick");
        m.vjStick.gameObject.SetActive(false);
        m.Cocoa = Obj("Cocoa");
        m.Cocoa.transform.position = new Vector3(cocoaX, -0.03f, 0);
        // This link lets the camera follow Cocoa's x.
        m.myCamera = camera.gameObject;
        m.chkPoint = Obj("chkPoint");
        m.chkPoint.transform.position = new Vector3(0, -6, 0);
        m.norArm = Obj("norArm");
        m.rankIMG = Make<Image>("rank");
        // Wire skips fields that are already set. The explicit assignments above survive, and the
        // remaining GameObject, Text and isCakeScript fields (such as card00) get fresh parts.
        Wire(m, Hidden);
        Wire(m, n => Make<Text>(n));
        Wire(m, Card);
        return m;
    }

    private static newjobNPCScript Customer(float seatX, float fromX)
    {
        newjobNPCScript n = Make<newjobNPCScript>("customer", typeof(Animator));
        n.transform.position = new Vector3(fromX, 0, 0);
        n.ctrlNPC = n.gameObject;
        n.ani = n.GetComponent<Animator>();
        n.isuChk = Obj("seat");
        n.isuChk.transform.position = new Vector3(seatX, 0, 0);
        n.HeartPref = Host.Prefab(null, Obj("heart"));
        n.heartChk = Child(n.gameObject, "heartChk");
        n.tty = Child(n.gameObject, "hps", typeof(Text)).GetComponent<Text>();
        Wire(n, Hidden);
        Wire(n, name => Child(n.gameObject, name, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
        return n;
    }

    /// <summary>The rush, entered as the game enters it: a tap on a default toJobs portal, set up as the scene sets it.</summary>
    private static jobScriptManager Rush(Action<toJobs> setup = null)
    {
        // The rush is reached the way the game reaches it: the tapped portal loads JobScene after
        // 2 s, so 2.1 s is waited before building.
        toJobs p = Portal("JobScene");
        setup?.Invoke(p);
        Host.Tap(p.gameObject);
        Host.Run(2.1f);
        // The loaded scene gets its own main camera, as each scene holds one.
        MainCamera();
        jobScriptManager m = Make<jobScriptManager>("scriptmanager");
        m.chkPoint = Obj("chkPoint");
        m.chkPoint.transform.position = new Vector3(0, -6, 0);
        m.TypeChk = Obj("TypeChk");
        m.TypeChk.transform.position = new Vector3(8, 0, 0);
        // The customer is built once in the scene and registered as the prefab for all four
        // customer slots.
        jobNpcs c = Make<jobNpcs>("customer", typeof(Animator));
        c.tag = "jobMinigameNpc";
        c.baseHp = 40;
        c.ani = c.GetComponent<Animator>();
        c.infoTty = Child(c.gameObject, "info", typeof(Text)).GetComponent<Text>();
        c.heartPref = Host.Prefab(null, Obj("heart"));
        c.prefChk = Child(c.gameObject, "prefChk");
        Wire(c, name => Child(c.gameObject, name, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
        m.prefA = m.prefB = m.prefC = m.prefD = Host.Prefab(null, c.gameObject);
        // ChildChk shares the object at x 8 with TypeChk.
        m.ChildChk = m.TypeChk;
        Wire(m, Hidden);
        Wire(m, n => Make<Text>(n));
        return m;
    }

    /// <summary>
    /// Reads the three characters from index 7 of the time text as a number.
    /// </summary>
    private static int TimeLeft(jobScriptManager m) { return int.Parse(m.PointTty.text.Substring(7, 3)); }

    private static newTestManager Exam()
    {
        newTestManager m = Make<newTestManager>("scriptmanager");
        m.vjStick = Make<VirtualJoystick>("stick");
        m.hand = Obj("hand", typeof(Collider2D));
        m.sprHand = Child(m.hand, "sprHand");
        m.lookAtPoint1 = Obj("lookAtPoint1");
        m.lookAtPoint2 = Obj("lookAtPoint2");
        // Both look-at points sit at y -10.
        m.lookAtPoint1.transform.position = m.lookAtPoint2.transform.position = new Vector3(0, -10, 0);
        m.chkPoint = Obj("chkPoint");
        m.chkPoint.transform.position = new Vector3(0, -6, 0);
        m.endPlane = Hidden("endPlane");
        m.mask = Hidden("mask");
        m.rankIMG = Make<Image>("rank");
        Wire(m, n => Make<Text>(n));
        Wire(m, Card);
        // Three uses, enough to finish one question.
        m.card00.numbers = 3;
        schoolScript s = Make<schoolScript>("school");
        s.testA = Paper("testA");
        s.testB = Paper("testB");
        s.testC = Paper("testC");
        return m;
    }

    private static GameObject Paper(string name)
    {
        GameObject paper = Obj(name);
        // The question sits at y 0.5; the hand must be pushed up to reach its collider.
        dmsTestItems q = Child(paper, "question", typeof(dmsTestItems), typeof(SpriteRenderer), typeof(Collider2D)).GetComponent<dmsTestItems>();
        q.transform.position = new Vector3(0, 0.5f, 0);
        q.lunaQus = Resources.Load<Sprite>("question/luna");
        q.starQus = Resources.Load<Sprite>("question/star");
        q.endMaru = Child(q.gameObject, "endMaru");
        q.endMaru.SetActive(false);
        q.tty = Child(q.gameObject, "hps", typeof(Text)).GetComponent<Text>();
        q.topicIMG = Child(q.gameObject, "topic", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        return paper;
    }

    private static isCakeScript Card(string name)
    {
        isCakeScript c = Make<isCakeScript>(name, typeof(Image));
        c.tty = Child(c.gameObject, "count", typeof(Text)).GetComponent<Text>();
        return c;
    }

    /// <summary>
    /// Makes an inactive object, so panels start out hidden.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        GameObject g = Obj(name);
        g.SetActive(false);
        return g;
    }

    /// <summary>Fills each unset public field of type T on a script with a new part, as the scene's inspector does.</summary>
    private static void Wire<T>(Component script, Func<string, T> make)
    {
        // GetFields returns only public instance fields. The exact type match skips subtypes, and
        // the null check keeps earlier assignments.
        foreach (FieldInfo f in script.GetType().GetFields())
            if (f.FieldType == typeof(T) && f.GetValue(script) == null) f.SetValue(script, make(f.Name));
    }
}
