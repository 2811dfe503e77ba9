/*
 * Runs xUnit scenarios for the town's characters and places: portals and job entrances that charge
 * hearts and affection, passers-by that trade hearts for star, sora or luna points, the daily
 * visitor and the friends, and rabbits and hidden tags. Each test builds a small scene with the
 * private helpers at the bottom. It then advances the scene with Host frames, taps, touches and
 * timed runs, and checks PlayerStats, the active scene and the floating messages. The assertions
 * assume that each test starts with 130 hearts and that a refusal leaves hearts and affection
 * untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PeopleTests : World
{
    // ---- J15 portal ----

    [Fact]
    public void J15_portal_takes_100_hearts_and_the_affection_shortfall_and_opens_its_scene()
    {
        Canvas();
        TransPortScript p = Portal();
        p.transform.position = new Vector3(3, 1, 0);
        // Chiya's affection is a fixed 2 plus a temporary 4, so the 6 meets the 5 needed. The
        // shortfall over the fixed part, 5 - 2 = 3, is expected to come out of the temporary
        // value, leaving 1, while hearts drop from 130 to 30.
        p.needChiya = 5;
        PlayerStats.ChiyaFix = 2;
        PlayerStats.ChiyaTmp = 4;
        Host.Frame();
        Host.Tap(p.gameObject);
        Assert.Equal(30, PlayerStats.heart);
        Assert.Equal(1, PlayerStats.ChiyaTmp);
        Assert.True(p.mask.activeSelf);
        Assert.Equal(new Vector3(3, 0, 0), PlayerStats.backIchi);
        Assert.Equal("testScene", PlayerStats.nowMapName);
        // The scene change is expected between 1.9 and 2.1 seconds after the tap. Until then
        // testScene, the scene the tests start in, stays active.
        Host.Run(1.9f);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A_portal_shows_the_first_shortfall_of_study_hearts_or_affection_and_stays()
    {
        FloatTextPrefab();
        Canvas();
        TransPortScript p = Portal();
        // Syaro's 2 fixed plus 2 temporary is 4 of the 5 needed, so the third tap fails on
        // affection.
        p.needSyaro = 5;
        PlayerStats.SyaroFix = 2;
        PlayerStats.SyaroTmp = 2;
        Host.Frame();
        // Each tap clears one more check, which shows their order: study first while nowDayPass is
        // 1 and Achievement is low, then the 100 hearts, then affection.
        PlayerStats.nowDayPass = 1;
        Host.Tap(p.gameObject);
        PlayerStats.Achievement = 100;
        PlayerStats.heart = 99;
        Host.Tap(p.gameObject);
        PlayerStats.heart = 100;
        Host.Tap(p.gameObject);
        // Runs past the 2 seconds a successful tap would take to switch scenes, so the last assert
        // proves the portal stayed.
        Host.Run(2.5f);
        Assert.Equal(new[] { "学力不足", "ハート不足(100必要)", "好感度不足(シャロ:5)" }, Messages());
        Assert.Equal(100, PlayerStats.heart);
        Assert.Equal(2, PlayerStats.SyaroTmp);
        Assert.False(p.mask.activeSelf);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Portals_needing_Chinos_affection_refuse_and_charge_outside_home_4_and_pass_free_in_it()
    {
        FloatTextPrefab();
        Canvas();
        TransPortScript p = Portal();
        // ChinoTmp is 0 here, so both the portal and the job fall short of 5 and are expected to
        // refuse without taking hearts.
        p.needChino = 5;
        toJobs j = Make<toJobs>("job");
        j.needChino = 5;
        j.mask = Hidden("jobMask");
        j.heartBreakPref = Asset("heartBreak");
        j.AchievementBreakPref = Asset("achievementBreak");
        Host.Frame();
        Host.Tap(p.gameObject);
        Host.Tap(j.gameObject);
        Assert.Equal(new[] { "好感度不足(チノ:5)", "好感度不足(チノ:5)" }, Messages());
        Assert.Equal(130, PlayerStats.heart);
        Assert.False(p.mask.activeSelf || j.mask.activeSelf);
        // With 7 temporary affection the job opens and takes the 5 it needs, leaving 2.
        PlayerStats.ChinoTmp = 7;
        Host.Tap(j.gameObject);
        Assert.True(j.mask.activeSelf);
        Assert.Equal(2, PlayerStats.ChinoTmp);

        // In home 4 the same portal opens and Chino's affection stays at 2. Hearts go back to 130
        // so that the portal's 100-heart charge cannot block it.
        parameters.home = 4;
        PlayerStats.heart = 130;
        Host.Tap(p.gameObject);
        Assert.True(p.mask.activeSelf);
        Assert.Equal(2, PlayerStats.ChinoTmp);
    }

    [Fact]
    public void An_open_panel_blocks_taps_on_portals_friends_and_tags()
    {
        FloatTextPrefab();
        // A PanelNote under the canvas stands for an open UI panel. While it is there, the portal,
        // Chino and the tag must give no message, cost no hearts and leave tag 3 unfound.
        Child(Canvas(), "PanelNote");
        Player(0);
        TransPortScript p = Portal();
        GameObject chino = Friend("Chino");
        chino.SetActive(true);
        Make<tomapc>("scriptmanager").mask = Hidden("mask");
        shisutoScript tag = Tag(3);
        Host.Frame();
        Host.Frame();
        Host.Tap(p.gameObject);
        Host.Tap(chino);
        Host.Tap(tag.gameObject);
        Assert.Empty(Messages());
        Assert.Equal(130, PlayerStats.heart);
        // PuzzleChk holds the tag numbers from 1 up, so tag 3 sits at index 2; its entry stays
        // positive until the tag is found.
        Assert.Equal(3, PlayerStats.PuzzleChk[2]);
    }

    // ---- J16 passers-by ----

    [Fact]
    public void J16_passers_by_appear_and_a_touch_gives_the_points_of_their_kind_for_hearts()
    {
        FloatTextPrefab();
        Canvas();
        Player(0);
        Rewards();
        // Each of the three prefabs is a passer of kind -1. The creator is expected to make four
        // passers in all: one at x 0 and the others at x -10 or further left. The near one gets a
        // kind from 0 to 2.
        npcsCreator c = Make<npcsCreator>("creator");
        c.npc1 = Host.Prefab(null, Passer(-1));
        c.npc2 = Host.Prefab(null, Passer(-1));
        c.npc3 = Host.Prefab(null, Passer(-1));
        Host.Frame();
        List<npcsScript> npcs = Host.All<npcsScript>();
        Assert.Equal(4, npcs.Count);
        npcsScript near = npcs.Find(n => n.transform.position.x == 0);
        Assert.All(npcs, n => Assert.True(n == near || n.transform.position.x <= -10));
        int kind = near.SLS;
        Assert.InRange(kind, 0, 2);
        Host.Touch(near.transform.position);
        Host.Frame();
        // The kind indexes star, sora and luna in that order. A touch costs 21 hearts (130 - 21 =
        // 109) and pays 16 points of that kind only.
        int[] points = new int[3];
        points[kind] = 16;
        Assert.Equal(points, new[] { PlayerStats.star, PlayerStats.sora, PlayerStats.luna });
        Assert.Equal(109, PlayerStats.heart);
        Assert.Single(Messages());
    }

    [Fact]
    public void A_passer_by_refuses_without_hearts_waits_a_second_and_pays_only_once()
    {
        FloatTextPrefab();
        Canvas();
        Player(0);
        Rewards();
        npcsScript n = Passer(0).GetComponent<npcsScript>();
        Host.Frame();
        // The first touch fails for lack of hearts. The second, right after the refill, is
        // expected to do nothing because of the one-second wait.
        PlayerStats.heart = 0;
        TouchFrame(n.gameObject);
        PlayerStats.heart = 130;
        TouchFrame(n.gameObject);
        Assert.Equal(0, PlayerStats.star);
        // Only the touch after the first 1.1-second wait pays: 16 star for kind 0 and 21 hearts.
        // The touch after the second wait pays nothing more, so the messages are the refusal and
        // one payment.
        Host.Run(1.1f);
        TouchFrame(n.gameObject);
        Host.Run(1.1f);
        TouchFrame(n.gameObject);
        Assert.Equal(16, PlayerStats.star);
        Assert.Equal(109, PlayerStats.heart);
        Assert.Equal(2, Messages().Count);
        Assert.Equal("ハート不足", Messages()[0]);
    }

    [Fact]
    public void With_IsDms_a_passer_by_pays_without_hearts_once_the_player_is_near()
    {
        FloatTextPrefab();
        Canvas();
        // The player starts 10 units from the passer at x 0, out of reach. Moving the player to x
        // 3 is expected to trigger the payout, which with IsDms set costs no hearts and shows no
        // message.
        GameObject player = Player(10);
        Rewards();
        Passer(2);
        PlayerStats.IsDms = true;
        Host.Run(0.5f);
        Assert.Equal(0, PlayerStats.luna);
        player.transform.position = new Vector3(3, 0, 0);
        Host.Run(0.5f);
        Assert.Equal(16, PlayerStats.luna);
        Assert.Equal(130, PlayerStats.heart);
        Assert.Empty(Messages());
    }

    // ---- J17 visitor and friends ----

    [Fact]
    public void J17_a_visitor_is_picked_and_talking_to_her_trades_hearts_and_points_for_skill_points_and_affection()
    {
        FloatTextPrefab();
        Canvas();
        Player(-5);
        randomNPC r = Visitors();
        // Gives enough points that talking to whichever visitor appears is not refused for points.
        PlayerStats.sora = PlayerStats.luna = PlayerStats.star = 50;
        Host.Frame();
        Host.Frame();
        GameObject[] all = { r.npc1, r.npc2, r.npc3, r.Chino };
        GameObject shown = Assert.Single(all, g => g.activeSelf);
        // myrandomNPC keeps the choice as a 1-based index into npc1, npc2, npc3 and Chino, so
        // Chino is 4.
        Assert.Equal(System.Array.IndexOf(all, shown) + 1, PlayerStats.myrandomNPC);
        // Talking is expected to set kizuna to 8 and the chosen friend's affection to 1, cost some
        // hearts and show one message that ends with the gains.
        Host.Tap(shown);
        Assert.Equal(8, PlayerStats.kizuna);
        Assert.Equal(1, Affection(shown.GetComponent<mainNPC>().whoAmI));
        Assert.True(PlayerStats.heart < 130);
        Assert.EndsWith("-> Sp:8, R+1", Assert.Single(Messages()));
    }

    [Fact]
    public void A_later_visit_shows_the_kept_visitor_and_home_4_never_shows_Chino()
    {
        Canvas();
        Player(-5);
        // With 3 already stored, every seed must show Lisa (npc3) alone, so the stored visitor
        // wins over the random pick.
        PlayerStats.myrandomNPC = 3;
        for (int seed = 1; seed <= 4; seed++)
        {
            Host.Seed(seed);
            randomNPC r = Visitors();
            Host.Frame();
            Assert.Single(new[] { r.npc1, r.npc2, r.npc3, r.Chino }, g => g.activeSelf);
            Assert.True(r.npc3.activeSelf);
        }

        parameters.home = 4;
        PlayerStats.myrandomNPC = -1;
        // Only Chino is wired, and -1 means no visitor has been chosen yet. In home 4 she must
        // stay hidden and nothing is stored.
        randomNPC onlyChino = Make<randomNPC>("visitors");
        onlyChino.Chino = Friend("Chino");
        Host.Frame();
        Assert.False(onlyChino.Chino.activeSelf);
        Assert.Equal(-1, PlayerStats.myrandomNPC);
        // A stored 4, which is Chino, shows nobody at all in home 4.
        PlayerStats.myrandomNPC = 4;
        randomNPC kept = Visitors();
        Host.Frame();
        Assert.DoesNotContain(new[] { kept.npc1, kept.npc2, kept.npc3, kept.Chino }, g => g.activeSelf);
    }

    [Fact]
    public void Talking_is_refused_with_too_few_points_or_hearts_and_Chino_costs_30_hearts()
    {
        FloatTextPrefab();
        Canvas();
        Player(0);
        GameObject syaro = Friend("Syaro"), chino = Friend("Chino");
        syaro.SetActive(true);
        chino.SetActive(true);
        Host.Frame();
        // Syaro is expected to need more than 1 luna, and the refusal leaves luna unchanged.
        PlayerStats.luna = 1;
        Host.Tap(syaro);
        Assert.Equal(1, PlayerStats.luna);
        PlayerStats.luna = 50;
        // 9 hearts are too few for Syaro and 20 too few for Chino, who needs 30. At 130 Chino is
        // paid 30, leaving 100, and ChinoTmp and chinoClick rise to 1. Syaro never succeeds, so
        // luna stays 50 and SyaroTmp stays 0.
        PlayerStats.heart = 9;
        Host.Tap(syaro);
        PlayerStats.heart = 20;
        Host.Tap(chino);
        Assert.Equal(20, PlayerStats.heart);
        PlayerStats.heart = 130;
        Host.Tap(chino);
        Assert.Equal(new[] { "月ポイント不足", "ハート不足", "ハート不足", "H:30 -> Sp:8, R+1" }, Messages());
        Assert.Equal(100, PlayerStats.heart);
        Assert.Equal(50, PlayerStats.luna);
        Assert.Equal(0, PlayerStats.SyaroTmp);
        Assert.Equal(1, PlayerStats.ChinoTmp);
        Assert.Equal(1, PlayerStats.chinoClick);
    }

    // ---- J18 rabbits and hidden tags ----

    [Fact]
    public void J18_a_rabbit_gives_ten_of_each_point_once_and_a_hidden_tag_is_found_and_sends_home()
    {
        FloatTextPrefab();
        Canvas();
        // The rabbit's Animator, arrow renderer, point child and heart asset are wired by hand
        // here.
        rabbitScript rabbit = Make<rabbitScript>("rabbit", typeof(Animator));
        rabbit.ani = rabbit.GetComponent<Animator>();
        rabbit.Yajirusi = Child(rabbit.gameObject, "arrow", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        rabbit.prefPoint = Child(rabbit.gameObject, "point");
        rabbit.pref = Asset("heart");
        Make<tomapc>("scriptmanager").mask = Hidden("mask");
        shisutoScript tag = Tag(3);
        Host.Frame();
        // Two touches on separate frames: the second must give nothing, so each point ends at 10.
        TouchFrame(rabbit.gameObject);
        TouchFrame(rabbit.gameObject);
        Assert.Equal(new[] { 10, 10, 10 }, new[] { PlayerStats.star, PlayerStats.sora, PlayerStats.luna });
        // Finding tag 3 turns its PuzzleChk entry to -3, adds 1 to each friend's temporary
        // affection and costs 50 hearts (130 - 50 = 80). room1Scene follows about 2 seconds later.
        Host.Tap(tag.gameObject);
        Assert.Equal(-3, PlayerStats.PuzzleChk[2]);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { PlayerStats.ChiyaTmp, PlayerStats.SyaroTmp, PlayerStats.LisaTmp, PlayerStats.ChinoTmp });
        Assert.Equal(80, PlayerStats.heart);
        Assert.Equal(new[] { "Star+10 Solar+10 Luna+10", "タグ発見！" }, Messages());
        Host.Run(2.1f);
        Assert.Equal("room1Scene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A_tag_not_in_the_list_or_already_found_costs_5_hearts()
    {
        FloatTextPrefab();
        Canvas();
        Make<tomapc>("scriptmanager").mask = Hidden("mask");
        shisutoScript tag = Tag(3);
        Host.Frame();
        // The first tap finds the tag for 50 hearts. The second meets an entry that is already
        // negative and costs 5 (80 - 5 = 75) without adding affection again.
        Host.Tap(tag.gameObject);
        Host.Tap(tag.gameObject);
        Assert.Equal(75, PlayerStats.heart);
        Assert.Equal(-3, PlayerStats.PuzzleChk[2]);
        Assert.Equal(1, PlayerStats.ChiyaTmp);
        Assert.Equal("タグがありません..", Messages()[1]);
    }

    [Fact]
    public void A_tag_is_refused_for_study_or_hearts_and_ignored_outside_a_place()
    {
        FloatTextPrefab();
        Canvas();
        shisutoScript tag = Tag(3);
        Host.Frame();
        // With no scriptmanager at all, the tap is expected to be ignored.
        Host.Tap(tag.gameObject);
        // A scene's scriptmanager without tomapc is not a place either.
        GameObject manager = Obj("scriptmanager");
        Host.Tap(tag.gameObject);
        Assert.Empty(Messages());
        Assert.Equal(130, PlayerStats.heart);
        manager.AddComponent<tomapc>().mask = Hidden("mask");
        // Once tomapc is present the checks run in order. Study comes first while nowDayPass is 1
        // and Achievement is low, then hearts, where 49 is one short of the 50 a find costs.
        PlayerStats.nowDayPass = 1;
        Host.Tap(tag.gameObject);
        PlayerStats.Achievement = 100;
        PlayerStats.heart = 49;
        Host.Tap(tag.gameObject);
        Assert.Equal(new[] { "学力不足", "ハート不足" }, Messages());
        Assert.Equal(49, PlayerStats.heart);
        Assert.Equal(3, PlayerStats.PuzzleChk[2]);
    }

    [Fact]
    public void Puzzle_knowledge_lowers_a_tags_cost_down_to_5_hearts()
    {
        Canvas();
        Make<tomapc>("scriptmanager").mask = Hidden("mask");
        shisutoScript a = Tag(1), b = Tag(2);
        Host.Frame();
        // Knowledge lowers the 50-heart cost by 5 per level. Level 3 costs 35 (130 - 35 = 95);
        // level 10 would reach 0 but is held at 5 (95 - 5 = 90).
        PlayerStats.knowledgePuzzle = 3;
        Host.Tap(a.gameObject);
        Assert.Equal(95, PlayerStats.heart);
        PlayerStats.knowledgePuzzle = 10;
        Host.Tap(b.gameObject);
        Assert.Equal(90, PlayerStats.heart);
    }

    [Fact]
    public void During_witch_quest_3_tags_skip_the_checks_and_the_last_one_completes_the_set()
    {
        FloatTextPrefab();
        Canvas();
        Make<tomapc>("scriptmanager").mask = Hidden("mask");
        shisutoScript tag = Tag(9);
        // Every tag but the ninth is already found, so finding the ninth completes the set.
        PlayerStats.PuzzleChk = new[] { -1, -2, -3, -4, -5, -6, -7, -8, 9 };
        PlayerStats.QuestWitch = 3;
        PlayerStats.nowDayPass = 1;
        // During witch quest 3 both the study check (nowDayPass 1) and the heart check (10 of 50)
        // are expected to be skipped. Hearts end at 0, WitchQuestLevel at 1000, and the completion
        // message is the only one.
        PlayerStats.heart = 10;
        Host.Frame();
        Host.Tap(tag.gameObject);
        Assert.Equal(-9, PlayerStats.PuzzleChk[8]);
        Assert.Equal(0, PlayerStats.heart);
        Assert.Equal(1000, PlayerStats.WitchQuestLevel);
        Assert.Equal(new[] { "シスト完成しました" }, Messages());
    }

    [Fact]
    public void In_home_4_a_found_tag_leaves_Chinos_affection()
    {
        parameters.home = 4;
        Canvas();
        Make<tomapc>("scriptmanager").mask = Hidden("mask");
        shisutoScript tag = Tag(3);
        Host.Frame();
        // Home 4 raises the other three friends' affection to 1 but leaves ChinoTmp at 0.
        Host.Tap(tag.gameObject);
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { PlayerStats.ChiyaTmp, PlayerStats.SyaroTmp, PlayerStats.LisaTmp, PlayerStats.ChinoTmp });
        Host.Run(2.1f);
        Assert.Equal("room1Scene", SceneManager.GetActiveScene().name);
    }

    // ---- scene pieces ----


    private static GameObject Asset(string name) { return Host.Prefab(null, Obj(name)); }

    /// <summary>
    /// Masks made this way start inactive, and the tests watch them turn active when a place opens.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        GameObject g = Obj(name);
        g.SetActive(false);
        return g;
    }

    private static GameObject Player(float x)
    {
        // The player sits on the x axis; the IsDms test moves it from 10 to 3 to bring it near a
        // passer at 0.
        GameObject p = Obj("[Player]cocoa");
        p.transform.position = new Vector3(x, 0, 0);
        return p;
    }

    /// <summary>
    /// Touches the object's position and then runs one frame, so each call is a separate touch on
    /// its own frame.
    /// </summary>
    private static void TouchFrame(GameObject g)
    {
        Host.Touch(g.transform.position);
        Host.Frame();
    }

    private static TransPortScript Portal()
    {
        // Every portal leads to Shop and carries a hidden mask plus the two refusal-effect assets.
        TransPortScript p = Make<TransPortScript>("portal");
        p.GoToMapName = "Shop";
        p.mask = Hidden("portalMask");
        p.heartBreakPref = Asset("heartBreak");
        p.AchievementBreakPref = Asset("achievementBreak");
        return p;
    }

    private static void Rewards()
    {
        // Registers the three reward objects as prefabs at paths under object/; the payout tests
        // call this first.
        foreach (string name in new[] { "Hplus", "Splus", "Lplus" }) Host.Prefab("object/" + name, Obj(name));
    }

    private static GameObject Passer(int kind)
    {
        // SLS is the kind, which picks the points a touch pays; the Animator, arrow, both hair
        // renderers and the point child are wired here.
        npcsScript n = Make<npcsScript>("passer", typeof(Animator));
        n.SLS = kind;
        n.ani = n.GetComponent<Animator>();
        n.Yajirusi = Child(n.gameObject, "やじるしH", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        n.frontkami = Child(n.gameObject, "hair", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        n.backKami = Child(n.gameObject, "backHair", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        n.prefPoint = Child(n.gameObject, "point");
        return n.gameObject;
    }

    // A friend as a scene holds her: hidden until shown.
    private static GameObject Friend(string who)
    {
        // whoAmI names the friend and also picks her counter in Affection.
        mainNPC f = Make<mainNPC>(who);
        f.whoAmI = who;
        f.tagnpc = Child(f.gameObject, "body", typeof(Animator));
        f.heartPositon = Child(f.gameObject, "heartPoint");
        f.hreatPref = Asset("heart");
        f.gameObject.SetActive(false);
        return f.gameObject;
    }

    private static randomNPC Visitors()
    {
        randomNPC r = Make<randomNPC>("visitors");
        r.npc1 = Friend("Chiya");
        r.npc2 = Friend("Syaro");
        r.npc3 = Friend("Lisa");
        r.Chino = Friend("Chino");
        return r;
    }

    /// <summary>
    /// Any name other than Chiya, Syaro or Lisa maps to ChinoTmp.
    /// </summary>
    private static int Affection(string who)
    {
        switch (who)
        {
            case "Chiya": return PlayerStats.ChiyaTmp;
            case "Syaro": return PlayerStats.SyaroTmp;
            case "Lisa": return PlayerStats.LisaTmp;
            default: return PlayerStats.ChinoTmp;
        }
    }

    /// <summary>
    /// ids is the tag's 1-based number and matches PuzzleChk index ids - 1.
    /// </summary>
    private static shisutoScript Tag(int id)
    {
        shisutoScript t = Make<shisutoScript>("tag" + id, typeof(SpriteRenderer));
        t.ids = id;
        t.heartPref = Asset("heart");
        t.heartBreakPref = Asset("heartBreak");
        t.AchievementBreakPref = Asset("achievementBreak");
        return t;
    }
}
