/*
 * Drives each minigame through Host: the camp cookie pickup and the cookie game it unlocks,
 * fishing, the bug-tile game and the goldfish net. Each test builds only the objects a script
 * reads and wires them into the script's public fields. It then plays frames, taps, drags, clicks
 * and trigger contacts through Host. Finally it checks the static state in PlayerStats, parameters
 * and memo, the active scene and the messages shown. The private builders at the end are called
 * before a test's first Host.Frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MinigameTests : World
{
    [Fact]
    public void J19_a_camp_cookie_opens_the_cookie_game_whose_points_go_to_the_chosen_friend()
    {
        FloatTextPrefab();
        Canvas();
        PlayerStats.valueIn = 2;
        GameObject[] shown = Cookies(out campPocky camp);
        Host.Frame();
        Host.Tap(camp.gameObject);
        Assert.Equal(1, PlayerStats.valueIn);
        Assert.True(PlayerStats.havePocky);
        Assert.Contains("クッキー入手！", Messages());
        // Of the four pile objects, p1 is expected shown and p2 hidden once 1 cookie is left.
        Assert.True(shown[0].activeSelf);
        Assert.False(shown[1].activeSelf);

        SceneManager.LoadScene("cafe");
        Canvas();
        Obj("[Player]cocoa").transform.position = new Vector3(3, -2, 0);
        toPockyGame entry = Make<toPockyGame>("entry");
        entry.whoAmI = "Lisa";
        entry.mask = Hidden("mask");
        entry.transform.position = new Vector3(7, 1, 0);
        Host.Frame();
        Host.Tap(entry.gameObject);
        // The return point takes the entry's x and the player's y: an entry at x 7 and a player at
        // y -2 give (7, -2, 0).
        Assert.Equal(new Vector3(7, -2, 0), PlayerStats.backIchi);
        Assert.Equal("cafe", PlayerStats.nowMapName);
        // The switch to the cookie game falls between 1.9 s and 2.1 s; the cookie is still held
        // before it and is used up once the game scene is active.
        Host.Run(1.9f);
        Assert.True(PlayerStats.havePocky);
        Host.Run(0.2f);
        Assert.Equal("pocky", SceneManager.GetActiveScene().name);
        Assert.False(PlayerStats.havePocky);

        pockygameScript game = PockyGame(out GameObject start, out GameObject back);
        List<pockyClick> pieces = new List<pockyClick>();
        for (int i = 0; i < 6; i++) pieces.Add(Piece(i * 3 - 7.5f));
        Host.Frame();
        Host.Click(start);
        // Pieces are looked up by sprite name only after the start click; the one named "lisa"
        // matches the friend chosen at the entry through whoAmI.
        pockyClick lisa = pieces.Find(p => p.tagimg.sprite.name == "lisa");
        List<pockyClick> others = pieces.FindAll(p => p != lisa);
        // Touches a wrong piece, the right one, then another wrong one, with a frame after each
        // touch.
        foreach (pockyClick p in new[] { others[0], lisa, others[1] })
        {
            Host.Touch(p.transform.position);
            Host.Frame();
        }
        // After 30.5 s the round is over, and the result text is expected to show a gain of 1.
        Host.Run(30.5f);
        Assert.Equal("きずな +1", game.pointTty.text);
        Host.Click(back);
        // Leaving takes about 2 s and lands back on the map stored at the entry, with the point
        // credited to LisaTmp.
        Host.Run(2.1f);
        Assert.Equal(1, PlayerStats.LisaTmp);
        Assert.Equal("cafe", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Cookies_are_not_taken_under_a_panel_or_with_one_in_hand_the_last_hides_the_pickup_and_no_cookie_no_game()
    {
        // PanelNote starts open under the canvas, and an open panel should block pickup taps.
        GameObject panel = Child(Canvas(), "PanelNote");
        PlayerStats.valueIn = 2;
        Cookies(out campPocky camp);
        toPockyGame entry = Make<toPockyGame>("entry");
        Host.Frame();
        Assert.False(entry.gameObject.activeSelf);
        Host.Tap(camp.gameObject);
        Assert.Equal(2, PlayerStats.valueIn);
        // Closing the panel lets taps through; of the next two taps only the first takes a cookie,
        // since one is then in hand.
        panel.SetActive(false);
        Host.Frame();
        Host.Tap(camp.gameObject);
        Host.Tap(camp.gameObject);
        Assert.Equal(1, PlayerStats.valueIn);
        // Emptying the hand allows the last cookie, and at 0 the pickup object deactivates itself.
        PlayerStats.havePocky = false;
        Host.Tap(camp.gameObject);
        Assert.Equal(0, PlayerStats.valueIn);
        Assert.False(camp.gameObject.activeSelf);
    }

    [Fact]
    public void J20_a_cast_down_left_catches_fish_up_to_the_hook_capacity_pays_them_and_goes_back()
    {
        // With these wardrobe values the hook is expected to hold two fish.
        memo.wardrobe[0].Enchantment = 4;
        memo.wardrobe[0].Remodeling = 1;
        PlayerStats.nowMapName = "river";
        TuriScript turi = FishingScene();
        Host.Run(1);
        // A drag from (500, 500) to (420, 440) is (-80, -60), down and to the left; the line
        // leaves at (20, 15), which is the drag scaled by -1/4.
        Cast(turi, new Vector2(420, 440));
        Vector2 velocity = turi.shootBox.GetComponent<Rigidbody2D>().velocity;
        Assert.True((velocity - new Vector2(20, 15)).magnitude < 1e-3f);
        Assert.False(turi.CtrlPlane.activeSelf);
        List<fishScript> fish = Host.All<fishScript>();
        Assert.Equal(5, fish.Count);
        Assert.All(fish, f => Assert.StartsWith("Lv.", f.tty.text));
        // Three fish touch the line, but only two become its children, which is the hook's
        // capacity here.
        for (int i = 0; i < 3; i++) Host.Trigger(turi.shootBox, fish[i].gameObject);
        Assert.Equal(2, turi.shootBox.transform.childCount);
        Reel(turi);
        // Only the first two fish were hooked, so the expected payout is the sum of their gold,
        // exp and kizuna.
        int g = fish[0].Gold + fish[1].Gold, e = fish[0].Exp + fish[1].Exp, k = fish[0].Kizuna + fish[1].Kizuna;
        Assert.Equal(new[] { g, e, k }, new[] { PlayerStats.Golds, PlayerStats.Exps, PlayerStats.kizuna });
        Assert.Equal("SkillPoint +" + k + "\nExp +" + e + "\nGold +" + g, turi.tty.text);
        Host.Run(3.5f);
        Assert.Equal("river", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Fishing_result_shows_what_is_paid_on_fortune_5()
    {
        // Fortune 5 is expected to multiply what a fish pays.
        PlayerStats.dayFortune = 5;
        TuriScript turi = FishingScene();
        Host.Run(1);
        Cast(turi, new Vector2(420, 440));
        fishScript fish = Host.All<fishScript>().Find(f => f.Kizuna == 0);
        Host.Trigger(turi.shootBox, fish.gameObject);
        Reel(turi);
        // Example: a fish worth 10 gold and 4 exp would pay 5 × 14 = 70 in all.
        Assert.Equal(5 * (fish.Gold + fish.Exp), PlayerStats.Golds + PlayerStats.Exps);
        Assert.Equal("SkillPoint +0\nExp +" + PlayerStats.Exps + "\nGold +" + PlayerStats.Golds, turi.tty.text);
    }

    [Fact]
    public void Fishing_shoots_only_down_left_and_a_fish_beyond_the_star_effect_bites_only_in_home_1()
    {
        TuriScript turi = FishingScene();
        Host.Run(1);
        // (420, 560) points up-left and (580, 440) points down-right; neither cast may launch the
        // line or hide the controls.
        Cast(turi, new Vector2(420, 560));
        Cast(turi, new Vector2(580, 440));
        Assert.Equal(0f, turi.shootBox.GetComponent<Rigidbody2D>().velocity.magnitude);
        Assert.True(turi.CtrlPlane.activeSelf);
        fishScript fish = Host.All<fishScript>()[0];
        // Per the test's name, these values put the fish beyond the star effect, so it should bite
        // only once home is 1.
        fish.setGoldExpKizuna(10, 0, 0, 20);
        Host.Trigger(turi.shootBox, fish.gameObject);
        // A fish that bites becomes a child of the line; a null parent means it was refused.
        Assert.Null(fish.transform.parent);
        parameters.home = 1;
        Host.Trigger(turi.shootBox, fish.gameObject);
        Assert.Equal(turi.shootBox.transform, fish.transform.parent);
    }

    [Fact]
    public void J21_bug_tiles_open_to_neighbour_counts_or_paid_catches_and_five_catches_end_the_game()
    {
        FloatTextPrefab();
        PlayerStats.BSora = PlayerStats.GLuna = PlayerStats.BStar = 7;
        PlayerStats.nowMapName = "forest";
        musiScript bugs = BugScene(out GameObject[,] tiles);
        Host.Frame();
        bool[,] bug = new bool[4, 4];
        int catches = 0;
        // Opens tiles in row order, with y = i / 4 and x = i % 4, until five bugs are caught; for
        // example, i 6 is row 1, column 2.
        for (int i = 0; i < 16 && catches < 5; i++)
        {
            Host.Click(tiles[i / 4, i % 4]);
            // The assignment records whether the opened tile shows a bug sprite (a name starting
            // with "musi") and counts it in the same step.
            if (bug[i / 4, i % 4] = tiles[i / 4, i % 4].GetComponent<Image>().sprite.name.StartsWith("musi")) catches++;
        }
        Assert.Equal(5, catches);
        for (int y = 0; y < 4; y++)
            for (int x = 0; x < 4; x++)
            {
                // Each opened tile without a bug must show how many of its up, down, left and
                // right neighbours were found holding bugs; at (1, 1), with bugs at (0, 1) and (1,
                // 2), that is "2".
                if (bug[y, x] || tiles[y, x].GetComponent<Image>().sprite.name != "open") continue;
                int n = (y > 0 && bug[y - 1, x] ? 1 : 0) + (y < 3 && bug[y + 1, x] ? 1 : 0) + (x > 0 && bug[y, x - 1] ? 1 : 0) + (x < 3 && bug[y, x + 1] ? 1 : 0);
                Assert.Equal(n.ToString(), tiles[y, x].GetComponent<Text>().text);
            }
        // In the catch payout, gold is twice the achievement, which lies between 500 and 1500.
        Assert.Equal(2 * PlayerStats.Achievement, PlayerStats.Golds);
        Assert.InRange(PlayerStats.Achievement, 500, 1500);
        Assert.True(PlayerStats.Exps + PlayerStats.kizuna > 0);
        // The game ended on catches while taps remain, so the tap counter is not "0" when the end
        // mask shows.
        Host.Frame();
        Assert.True(bugs.mask.activeSelf);
        Assert.NotEqual("0", bugs.tty.text);
        Host.Run(2.1f);
        Assert.Equal("forest", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Bug_tiles_take_their_terrains_effect_an_open_tile_costs_no_tap_and_sixteen_taps_end_the_game()
    {
        FloatTextPrefab();
        PlayerStats.BSora = 15;
        PlayerStats.GLuna = 1;
        PlayerStats.nowMapName = "forest";
        musiScript bugs = BugScene(out GameObject[,] tiles);
        Host.Frame();
        bool retapped = false, moonHit = false;
        foreach (GameObject tile in tiles)
        {
            string terrain = tile.GetComponent<Image>().sprite.name;
            int shown = Messages().Count;
            Host.Click(tile);
            string now = tile.GetComponent<Image>().sprite.name;
            // Tiles shown as "hana" or "ike" must change sprite on the first tap.
            if (terrain == "hana" || terrain == "ike") Assert.NotEqual(terrain, now);
            if (now != terrain)
            {
                // The first tile that opens is tapped again once; that extra tap must cost
                // nothing, or a later tile would find no taps left and post no message.
                if (!retapped) Host.Click(tile);
                retapped = true;
                continue;
            }
            // A tile that stays unopened posts one message of the form "before -> after". The drop
            // equals the luna effect on "tree" or "mori" and the star effect elsewhere.
            Assert.Equal(shown + 1, Messages().Count);
            string[] hp = Messages()[shown].Split(" -> ");
            bool moon = terrain == "tree" || terrain == "mori";
            moonHit |= moon;
            int effect = moon ? PlayerStats.getLunaEffect() : PlayerStats.getStarEffect();
            Assert.Equal(effect, int.Parse(hp[0]) - int.Parse(hp[1]));
        }
        // At least one "tree" or "mori" tile must have been hit, so the luna branch was checked.
        Assert.True(moonHit);
        int count = Messages().Count;
        // With all 16 taps spent, a further tap on a "kusa" tile posts nothing.
        Host.Click(Array.Find(Flat(tiles), t => t.GetComponent<Image>().sprite.name == "kusa"));
        Assert.Equal(count, Messages().Count);
        Host.Frame();
        Assert.Equal("0", bugs.tty.text);
        Assert.True(bugs.mask.activeSelf);
        Host.Run(2.1f);
        Assert.Equal("forest", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J22_a_goldfish_in_the_net_is_removed_counted_and_paid_with_the_enchantment_8_bonus()
    {
        FloatTextPrefab();
        // Enchantment 8 with remodeling 2 is expected to give the 200 gold and 4 skill point bonus
        // that the message names.
        memo.wardrobe[0].Enchantment = 8;
        memo.wardrobe[0].Remodeling = 2;
        sakanaManager manager = Make<sakanaManager>("scriptmanager");
        GameObject net = Obj("net", typeof(amiScript), typeof(Collider2D));
        GameObject goldfish = Obj("kingyo", typeof(Collider2D));
        Host.Frame();
        Host.Trigger(net, goldfish);
        Host.Frame();
        // Unity's == reports a destroyed object as null, so this checks that the goldfish was
        // destroyed by the catch.
        Assert.True(goldfish == null);
        Assert.Equal(1, manager.catchCount);
        Assert.Equal(200, PlayerStats.Golds);
        Assert.Equal(9, PlayerStats.kizuna);
        Assert.True(PlayerStats.Exps > 0);
        Assert.Equal(new[] { "Exp:" + PlayerStats.Exps + "\nボーナス Golds:200, Sp:4" }, Messages());
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Makes an object and deactivates it, for masks, panels and buttons that the scripts are
    /// expected to show later.
    /// </summary>
    private static GameObject Hidden(string name, params Type[] components)
    {
        GameObject g = Obj(name, components);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Makes the cookie pickup and four pile objects, wires them to p1 to p4 in order and returns
    /// the piles for checks.
    /// </summary>
    private static GameObject[] Cookies(out campPocky camp)
    {
        camp = Make<campPocky>("cookies");
        GameObject[] p = { Obj("p1"), Obj("p2"), Obj("p3"), Obj("p4") };
        camp.p1 = p[0]; camp.p2 = p[1]; camp.p3 = p[2]; camp.p4 = p[3];
        return p;
    }

    /// <summary>
    /// Builds the cookie game: a camera tagged MainCamera at z -10 so Camera.main finds it,
    /// markers, hidden overlays and coins, and one hair object per friend. It also adds score text,
    /// two animators, and start and back buttons wired to goPositionStart and goBack.
    /// </summary>
    private static pockygameScript PockyGame(out GameObject start, out GameObject back)
    {
        Camera cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        pockygameScript g = Make<pockygameScript>("scriptmanager");
        g.pockyBoll = Obj("pockyBoll"); g.pockyIchiChk = Obj("pockyIchiChk");
        g.barBoll = Obj("barBoll"); g.barIchiChk = Obj("barIchiChk");
        g.chkPoint = Obj("chkPoint");
        g.bkActive = Hidden("bk"); g.heartAnimate = Hidden("heart"); g.mask = Hidden("mask"); g.opi = Hidden("opi");
        g.coin1 = Hidden("coin1"); g.coin2 = Hidden("coin2"); g.coin3 = Hidden("coin3");
        g.ChinoHair = Obj("chino"); g.ChiyaHair = Obj("chiya"); g.RisaHair = Obj("lisa"); g.SyaroHair = Obj("syaro");
        g.pointTty = Make<Text>("points");
        g.ani1 = Make<Animator>("ani1"); g.ani2 = Make<Animator>("ani2");
        start = Obj("start", typeof(Button));
        start.GetComponent<Button>().onClick.AddListener(g.goPositionStart);
        g.buttonBack = back = Hidden("back", typeof(Button));
        back.GetComponent<Button>().onClick.AddListener(g.goBack);
        return g;
    }

    /// <summary>
    /// Makes a touchable piece whose Image is its tagimg and gives it the four friend sprites from
    /// Resources; tests tell pieces apart by the sprite name they end up showing.
    /// </summary>
    private static pockyClick Piece(float x)
    {
        pockyClick p = Make<pockyClick>("piece", typeof(Image));
        p.tagimg = p.GetComponent<Image>();
        p.chinos = Resources.Load<Sprite>("chino"); p.chiyas = Resources.Load<Sprite>("chiya");
        p.lisas = Resources.Load<Sprite>("lisa"); p.syaros = Resources.Load<Sprite>("syaro");
        p.transform.position = new Vector3(x, 0, 0);
        return p;
    }

    /// <summary>
    /// Builds the fishing scene: the camera at x 1 and the stick inside the hidden control plane.
    /// It adds the line with a Rigidbody2D and collider, a fish prefab with a level Text child, the
    /// zoom mask, the result text and an animator.
    /// </summary>
    private TuriScript FishingScene()
    {
        camera.transform.position = new Vector3(1, 0, -10);
        TuriScript turi = Make<TuriScript>("scriptmanager");
        turi.myCamera = camera.gameObject;
        turi.chkPoint = Obj("chkPoint");
        turi.CtrlPlane = Hidden("CtrlPlane");
        turi.vjStick = Child(turi.CtrlPlane, "stick", typeof(VirtualJoystick)).GetComponent<VirtualJoystick>();
        turi.shootBox = Obj("shoot", typeof(Rigidbody2D), typeof(Collider2D));
        GameObject fish = Obj("fish", typeof(fishScript), typeof(Collider2D));
        fish.GetComponent<fishScript>().tty = Child(fish, "level", typeof(Text)).GetComponent<Text>();
        turi.fishPref = Host.Prefab(null, fish);
        turi.zoomOutMask = Hidden("zoomOutMask");
        turi.tty = Make<Text>("result");
        turi.CocoaAction = Make<Animator>("cocoa");
        return turi;
    }

    // A drag from the stick's centre held for a frame, then released.
    private static void Cast(TuriScript turi, Vector2 to)
    {
        // The stick's centre; the cast direction is the end point minus this.
        Vector2 from = new Vector2(500, 500);
        Host.Drag(turi.vjStick.gameObject, from, to, false);
        Host.Frame();
        Host.Drag(turi.vjStick.gameObject, from, to, true);
        Host.Frame();
    }

    // Plays the physics: the line lands, and once it is reeled in it is back left of the start.
    private static void Reel(TuriScript turi)
    {
        // The line is stopped by hand, and 1.5 s later it is expected to be pulled left at -10.
        turi.shootBox.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Host.Run(1.5f);
        Assert.Equal(-10f, turi.shootBox.GetComponent<Rigidbody2D>().velocity.x);
        // The frame after this move is when the payout and result text are checked.
        turi.shootBox.transform.position = new Vector3(-1, 0, 0);
        Host.Frame();
    }

    /// <summary>
    /// Builds the bug game with its sprites loaded by name and a 4 by 4 grid of tiles named "b" + y
    /// + x, each a Button, Image and Text. Tests read a tile's sprite name to learn its terrain or
    /// bug, and its Text for the neighbour count.
    /// </summary>
    private static musiScript BugScene(out GameObject[,] tiles)
    {
        musiScript m = Make<musiScript>("scriptmanager");
        m.mask = Hidden("mask");
        m.chkPoint = Obj("chkPoint");
        m.CocoaAction = Make<Animator>("cocoa");
        m.tty = Make<Text>("taps");
        m.spTree = S("tree"); m.spKusa = S("kusa"); m.spMori = S("mori"); m.spIke = S("ike"); m.spHana = S("hana"); m.spOpen = S("open");
        m.musi01 = S("musi1"); m.musi02 = S("musi2"); m.musi03 = S("musi3"); m.musi04 = S("musi4");
        m.musi05 = S("musi5"); m.musi06 = S("musi6"); m.musi07 = S("musi7");
        tiles = new GameObject[4, 4];
        for (int y = 0; y < 4; y++)
            for (int x = 0; x < 4; x++) tiles[y, x] = Obj("b" + y + x, typeof(Button), typeof(Image), typeof(Text));
        return m;
    }

    private static Sprite S(string name) { return Resources.Load<Sprite>(name); }

    /// <summary>
    /// Copies the grid in row order, lowest y first, so Array.Find returns the first match in that
    /// order.
    /// </summary>
    private static GameObject[] Flat(GameObject[,] tiles)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (GameObject t in tiles) list.Add(t);
        return list.ToArray();
    }
}
