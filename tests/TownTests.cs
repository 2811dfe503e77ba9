/*
 * Covers the town loop: the room scene dressing the doll and placing furniture, and the door that
 * dates washing, saves and picks the next scene. It also covers outings, the map with its panning,
 * place unlocking and entries, and the exits back to the map or home. The last tests cover the
 * player's walking, camera and room doors. The builders make only the fields each script reads,
 * and the map places in a test share one arrows object and one mask.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TownTests : World
{

    static string Scene() { return SceneManager.GetActiveScene().name; }

    /// <summary>
    /// Null when the object has no sprite.
    /// </summary>
    static string SpriteOf(GameObject g) { return g.GetComponent<SpriteRenderer>().sprite?.name; }

    static GameObject Mask() { GameObject m = Obj("mask"); m.SetActive(false); return m; }

    // The room scene's doll parts, decor and dolls, one object per public field, dolls hidden.
    static roomLoading Room()
    {
        roomLoading room = Make<roomLoading>("roomLoading");
        // GetFields with no flags returns only public fields; each gets an object or material
        // named after the field, and the sprite and material name checks compare against these.
        foreach (FieldInfo f in typeof(roomLoading).GetFields())
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(room, Obj(f.Name, typeof(SpriteRenderer)));
            if (f.FieldType == typeof(MeshRenderer)) f.SetValue(room, Make<MeshRenderer>(f.Name));
            if (f.FieldType == typeof(Material)) f.SetValue(room, new Material { name = f.Name });
        }
        room.LisaDoll.SetActive(false);
        room.WitchDoll.SetActive(false);
        room.isRoom = true;
        return room;
    }

    /// <summary>
    /// Makes a chinoDestroy object with its flag; the tests expect the flagged one gone outside
    /// home 4 and the unflagged one gone in home 4.
    /// </summary>
    static GameObject KeepOnlyInHome4(bool destroyOnNotFour)
    {
        chinoDestroy c = Make<chinoDestroy>("chinoThing");
        c.DestroyOnNotFour = destroyOnNotFour;
        return c.gameObject;
    }

    [Fact]
    public void J10_room_dresses_the_doll_places_the_furniture_and_sets_the_home_decor()
    {
        parameters.home = 1;
        GameObject chair = Obj("chair", typeof(furAction));
        chair.GetComponent<furAction>().VectorY = -2;
        // The prefab's VectorY -2 sits under the saved x, so a set chair at myx 3 lands at (3, -2,
        // 0).
        Host.Prefab("object/furniture/chair", chair);
        // Three entries: a set item with no prefab, which must be skipped without error, a set
        // chair, and an unset chair that must not be placed.
        memo.furnitureSet = new List<furnitureItems>
        {
            new furnitureItems { objectname = "lost", isset = true },
            new furnitureItems { objectname = "chair", isset = true, myx = 3 },
            new furnitureItems { objectname = "chair", myx = 6 },
        };
        memo.wardrobe.Add(new wardrobeItems { type = 0, headdec = "りぼん", isWear = true });
        roomLoading room = Room();
        GameObject witchOnly = KeepOnlyInHome4(true), others = KeepOnlyInHome4(false);
        Host.Frame();
        Host.Frame();
        // Worn parts load from image/dollcloth/ by the item's name.
        Assert.Equal("image/dollcloth/りぼん", SpriteOf(room.headdec));
        Assert.Equal("image/dollcloth/ふく4", SpriteOf(room.upCloth));
        Assert.Equal("image/dollcloth/ふく13", SpriteOf(room.Ruparm));
        Assert.Equal("image/dollcloth/ふく9", SpriteOf(room.Rsitamomo));
        Assert.Equal("image/dollcloth/ふく19", SpriteOf(room.Rkutu));
        furAction placed = Assert.Single(Host.All<furAction>());
        Assert.Equal(new Vector3(3, -2, 0), placed.transform.position);
        // Home 1 picks these floor and backdrop materials, and neither extra doll is shown.
        Assert.Equal("yukaGold", room.Yuka.material.name);
        Assert.Equal("lisaHome", room.background.material.name);
        Assert.False(room.LisaDoll.activeSelf || room.WitchDoll.activeSelf);
        Assert.True(witchOnly == null && others != null);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Home_4_gives_the_witch_head_doll_and_decor_but_ending_101_shows_Lisa_instead()
    {
        parameters.home = 4;
        roomLoading room = Room();
        // The face is a child of KAO that home 4 also sets.
        GameObject face = Child(room.KAO, "kao63", typeof(SpriteRenderer));
        GameObject witchOnly = KeepOnlyInHome4(true), others = KeepOnlyInHome4(false);
        Host.Frame();
        Assert.Equal("image/npcs/ヘブゴデdollあたま03", SpriteOf(room.KAO));
        Assert.Equal("image/dollhead/ヘブゴデdollあたま105", SpriteOf(face));
        Assert.True(room.WitchDoll.activeSelf);
        Assert.False(room.mado2.activeSelf);
        Assert.True(witchOnly != null && others == null);

        // With endStory 101 a new room shows LisaDoll instead of WitchDoll.
        PlayerStats.endStory = 101;
        roomLoading after = Room();
        Host.Frame();
        Assert.True(after.LisaDoll.activeSelf);
        Assert.False(after.WitchDoll.activeSelf);
    }

    [Fact]
    public void Unworn_clothes_change_nothing_and_an_empty_part_of_a_worn_one_shows_the_bare_body()
    {
        // ChinoChange dresses a worn outfit; the added swimsuit is not worn, so the skirt stays,
        // while the empty leg parts fall back to the bare-body sprites.
        memo.ChinoChange();
        memo.wardrobe.Add(new wardrobeItems { type = 2, sitaCloth = "みずぎ", momo = "みずぎ2", isWear = false });
        roomLoading room = Room();
        room.isRoom = false;
        Host.Frame();
        Assert.Equal("image/dollcloth/ヘブゴデdollスカート02", SpriteOf(room.skirt));
        Assert.Equal("image/dollbody/ココア4", SpriteOf(room.momo));
        Assert.Equal("image/dollbody/ココア3", SpriteOf(room.Rsitamomo));
    }

    static toMap Door()
    {
        Canvas();
        toMap door = Make<toMap>("door", typeof(AudioSource));
        door.mask = Mask();
        return door;
    }

    /// <summary>
    /// Builds a door, taps it and waits past the 2 s scene change.
    /// </summary>
    static void Leave()
    {
        toMap door = Door();
        Host.Frame();
        Host.Tap(door.gameObject);
        Host.Run(2.1f);
    }

    [Fact]
    public void J11_the_door_sets_wash_dates_saves_and_opens_the_map_two_seconds_later()
    {
        FloatTextPrefab();
        PlayerStats.nowDayPass = 3;
        memo.wardrobe[0].Enchantment = 1;
        toMap door = Door();
        Host.Frame();
        Host.Tap(door.gameObject);
        // With these settings the wash date is day 3 + 7 = 10; item 1, with enchantment 0, gets no
        // date.
        Assert.Equal(3 + 7, memo.wardrobe[0].needWashing);
        Assert.Equal(0, memo.wardrobe[1].needWashing);
        Assert.Contains("セーブ中...", Messages());
        Assert.True(door.mask.activeSelf);
        // The map opens between 1.8 s and 2.1 s after the tap.
        Host.Run(1.8f);
        Assert.Equal("testScene", Scene());
        Host.Run(0.3f);
        Assert.Equal("Map", Scene());
        // Resetting and reloading brings the date back, so the save was written after dating.
        memo.resetWardrobe();
        Assert.True(PlayerStats.loadingGame());
        Assert.Equal("Map", PlayerStats.nowMapName);
        Assert.Equal(10, memo.wardrobe[0].needWashing);
    }

    [Fact]
    public void A_worn_enchanted_item_waiting_for_its_wash_keeps_the_player_in_until_its_day()
    {
        FloatTextPrefab();
        PlayerStats.nowDayPass = 3;
        memo.wardrobe[0].Enchantment = 2;
        memo.wardrobe[0].needWashing = 5;
        memo.wardrobe[1].needWashing = 99; // Enchantment 0: never blocks, never dated
        toMap door = Door();
        Host.Frame();
        // Item 0 is due on day 5 and it is day 3, so the door only posts the message and does not
        // show the mask.
        Host.Tap(door.gameObject);
        Assert.Equal(new[] { "洗濯が必要の服がある" }, Messages());
        Host.Run(3);
        Assert.Equal("testScene", Scene());
        Assert.False(door.mask.activeSelf);

        // On day 5 the block lifts and the item is dated again, 5 + 7 = 12.
        PlayerStats.nowDayPass = 5;
        Host.Tap(door.gameObject);
        Assert.True(door.mask.activeSelf);
        Assert.Equal(12, memo.wardrobe[0].needWashing);
        Assert.Equal(99, memo.wardrobe[1].needWashing);
    }

    [Fact]
    public void Wash_dates_follow_the_day_fortune_less_the_washing_furniture_and_never_fall_before_today()
    {
        PlayerStats.nowDayPass = 3;
        PlayerStats.dayFortune = 16;
        memo.wardrobe[0].Enchantment = 1;
        furnitureItems washer = new furnitureItems { isset = true, Enchantment = 16, Remodeling = 3 };
        memo.furnitureSet = new List<furnitureItems> { washer };
        toMap door = Door();
        Host.Frame();
        Host.Tap(door.gameObject);
        // Fortune 16 with a set washer of enchantment 16 and remodeling 3 gives day 3 + 15 - 3 =
        // 15.
        Assert.Equal(3 + 15 - 3, memo.wardrobe[0].needWashing);
        // Remodeling 20 would push the date before today, so it stays at day 3.
        washer.Remodeling = 20;
        memo.wardrobe[0].needWashing = 0;
        Host.Tap(door.gameObject);
        Assert.Equal(3, memo.wardrobe[0].needWashing);
    }

    [Fact]
    public void Camp_goes_when_every_friend_has_5_affection_taking_only_the_shortfall_and_4_days()
    {
        PlayerStats.nextInvite = 0;
        PlayerStats.nowDayPass = 3;
        // Affection is Fix plus Tmp: 3 + 4, 5, 6 and 0 + 5, each at least 5, so the camp invite
        // goes ahead.
        PlayerStats.ChiyaFix = 3; PlayerStats.ChiyaTmp = 4;
        PlayerStats.SyaroFix = 5;
        PlayerStats.LisaFix = 6;
        PlayerStats.ChinoTmp = 5;
        Leave();
        Assert.Equal("Q12Camp", Scene());
        Assert.Equal(7, PlayerStats.nowDayPass);
        Assert.Equal(-1, PlayerStats.nextInvite);
        // Only the shortfall to 5 leaves Tmp: Chiya needs 2 of her 4, leaving 2; Chino's Fix of 0
        // takes all 5; Syaro and Lisa need nothing.
        Assert.Equal(2, PlayerStats.ChiyaTmp);
        Assert.Equal(0, PlayerStats.SyaroTmp + PlayerStats.LisaTmp + PlayerStats.ChinoTmp);
    }

    [Fact]
    public void The_festival_needs_Chino_outside_home_4_only_and_a_refused_invite_is_dropped_for_the_map()
    {
        // ChinoFix at 4 is short, so outside home 4 the festival is dropped, the map opens and no
        // day passes.
        PlayerStats.ChiyaFix = PlayerStats.SyaroFix = PlayerStats.LisaFix = 5;
        PlayerStats.ChinoFix = 4;
        PlayerStats.nextInvite = 1;
        Leave();
        Assert.Equal("Map", Scene());
        Assert.Equal(-1, PlayerStats.nextInvite);
        Assert.Equal(0, PlayerStats.nowDayPass);

        // With home 4 the festival opens and 4 days pass.
        Host.Reset("testScene");
        parameters.home = 4;
        PlayerStats.nextInvite = 1;
        Leave();
        Assert.Equal("Q13Matsuri", Scene());
        Assert.Equal(4, PlayerStats.nowDayPass);
    }

    [Fact]
    public void An_outing_is_booked_by_a_click_cancelled_by_another_and_a_locked_one_refuses()
    {
        FloatTextPrefab();
        inviteAct camp = Make<inviteAct>("camp", typeof(Animator));
        camp.maru = Obj("maru");
        inviteAct festival = Make<inviteAct>("festival", typeof(Animator));
        festival.maru = Obj("maru");
        festival.inviteId = 1;
        festival.isLocked = true;
        Host.Frame();
        // The locked festival refuses the click while the camp stays booked.
        Host.Click(camp.gameObject);
        Host.Click(festival.gameObject);
        Host.Frame();
        Assert.Equal(0, PlayerStats.nextInvite);
        Assert.True(camp.maru.activeSelf);
        Assert.False(festival.maru.activeSelf);
        Host.Click(camp.gameObject);
        Host.Frame();
        Assert.Equal(-1, PlayerStats.nextInvite);
        Assert.False(camp.maru.activeSelf);
        Assert.Equal(new[] { "予定が入りました", "ここは使えません", "取り消しました" }, Messages());
    }

    /// <summary>
    /// Shared by every Place call in a test: the first call makes them, and later ones reuse them
    /// through ??=.
    /// </summary>
    GameObject arrows, placeMask;

    mapButton Place(string scene, int unlockLevel, float x)
    {
        mapButton place = Make<mapButton>(scene);
        place.mapName = scene;
        place.UnlockLevel = unlockLevel;
        place.arrows = arrows ??= Obj("arrows");
        place.mask = placeMask ??= Mask();
        place.transform.position = new Vector3(x, 0, 0);
        return place;
    }

    map Map()
    {
        map m = Make<map>("map");
        m.chkPoint = Obj("chkPoint");
        m.zoomInMask = Obj("zoomInMask");
        m.carmeraOBJ = camera.gameObject;
        return m;
    }

    // A mouse drag across the screen at mid height, from one x to another, then release.
    static void Pan(float from, float to)
    {
        Host.Mouse(new Vector3(from, 540), true);
        Host.Frame();
        Host.Mouse(new Vector3(to, 540), true);
        Host.Frame();
        Host.Mouse(new Vector3(to, 540), false);
        Host.Frame();
    }

    [Fact]
    public void J12_the_map_pans_with_a_drag_and_a_second_tap_on_a_place_enters_it()
    {
        Canvas();
        Map();
        mapButton park = Place("Q05Park", 0, 4);
        Host.Frame();
        // A 100 px drag to the left leaves the camera at x 2.
        Pan(960, 860);
        Assert.Equal(2f, camera.transform.position.x, 0.001f);
        // The first tap only moves the arrows onto the place, and no scene loads.
        Host.Tap(park.gameObject);
        Assert.Equal(park.transform.position, park.arrows.transform.position);
        Host.Run(2.1f);
        Assert.Equal("testScene", Scene());
        // The second tap shows the mask and loads the place between 1.9 s and 2.1 s.
        Host.Tap(park.gameObject);
        Assert.True(park.mask.activeSelf);
        Host.Run(1.9f);
        Assert.Equal("testScene", Scene());
        Host.Run(0.2f);
        Assert.Equal("Q05Park", Scene());
    }

    [Fact]
    public void The_map_camera_stops_at_its_bounds_and_a_drag_over_an_open_panel_does_not_pan()
    {
        GameObject canvas = Canvas("PanelNote");
        Map();
        Host.Frame();
        // A 1900 px drag left stops at the right bound, x 23; a 2420 px drag right stops at the
        // left bound, x -19.5.
        Pan(1900, 0);
        Assert.Equal(new Vector3(23, 0, -10), camera.transform.position);
        Pan(-500, 1920);
        Assert.Equal(new Vector3(-19.5f, 0, -10), camera.transform.position);
        // With the canvas's PanelNote open, the drag leaves the camera where it was.
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        Pan(960, 860);
        Assert.Equal(-19.5f, camera.transform.position.x);
    }

    [Fact]
    public void A_place_beyond_the_town_knowledge_is_removed_and_without_hearts_a_tap_selects_nothing()
    {
        FloatTextPrefab();
        Canvas();
        // With knowledge 1, a place needing 2 is destroyed on its first frame, and one needing 1
        // stays.
        PlayerStats.knowledgeofTown = 1;
        mapButton far = Place("Q09Far", 2, 8), near = Place("Q05Park", 1, 4);
        Host.Frame();
        Assert.True(far == null && near != null);
        // With no hearts, a tap posts a message and the arrows stay where they were.
        PlayerStats.heart = 0;
        Host.Tap(near.gameObject);
        Assert.Equal(new[] { "ハートが0です" }, Messages());
        Assert.NotEqual(near.transform.position, near.arrows.transform.position);
    }

    [Fact]
    public void The_high_school_leads_to_the_festival_while_Chiya_stage_7_is_open()
    {
        Canvas();
        // While QuestChiya is 7, the school opens the festival scene instead and sets
        // ChiyaQuestLevel to 1000.
        PlayerStats.QuestChiya = 7;
        mapButton school = Place("Q02HighSchool", 0, 4);
        Host.Frame();
        Host.Tap(school.gameObject);
        Host.Tap(school.gameObject);
        Host.Run(2.1f);
        Assert.Equal("Q14Festvial", Scene());
        Assert.Equal(1000, PlayerStats.ChiyaQuestLevel);
    }

    [Fact]
    public void Going_home_from_the_map_plays_a_finished_friend_stage_in_the_theater()
    {
        Canvas();
        // Chino's finished level makes going home play theater scene 10 and advance QuestChino to
        // 1.
        PlayerStats.ChinoQuestLevel = 1000;
        mapButton place = Place("Q05Park", 0, 4);
        Button home = Make<Button>("homeButton");
        home.onClick.AddListener(place.gohome);
        Host.Frame();
        Host.Click(home.gameObject);
        Host.Run(2.1f);
        Assert.Equal("newTheater", Scene());
        Assert.Equal(10, PlayerStats.valueIn2);
        Assert.Equal(1, PlayerStats.QuestChino);
    }

    static Button ExitButton(UnityEngine.Events.UnityAction action)
    {
        Button b = Make<Button>("exitButton");
        b.onClick.AddListener(action);
        return b;
    }

    [Fact]
    public void J13_to_the_city_map_saves_first_costs_20_hearts_and_opens_the_map()
    {
        FloatTextPrefab();
        tomapc exit = Make<tomapc>("scriptmanager");
        exit.mask = Mask();
        Button b = ExitButton(exit.toCityMap);
        // Twenty hearts are taken and myrandomNPC is cleared at the click.
        int full = PlayerStats.heart;
        PlayerStats.myrandomNPC = 2;
        Host.Frame();
        Host.Click(b.gameObject);
        Assert.Equal(full - 20, PlayerStats.heart);
        Assert.Equal(-1, PlayerStats.myrandomNPC);
        Assert.Contains("セーブ中...", Messages());
        Assert.True(exit.mask.activeSelf);
        Host.Run(2.1f);
        Assert.Equal("Map", Scene());
        // Reloading brings back the full hearts, so the save was written before the 20 were taken.
        Assert.True(PlayerStats.loadingGame());
        Assert.Equal("Map", PlayerStats.nowMapName);
        Assert.Equal(full, PlayerStats.heart);
    }

    [Fact]
    public void Going_home_in_home_4_plays_the_witch_finished_stage_and_not_a_friend_one_and_her_last_stage_opens_WakeUp()
    {
        parameters.home = 4;
        PlayerStats.QuestWitch = 3;
        PlayerStats.WitchQuestLevel = 1000;
        PlayerStats.ChinoQuestLevel = 1000;
        PlayerStats.kizuna = 120;
        // Skill 18 is WakeUp; clicked before the witch's last stage, it is refused.
        skillAct wakeUp = Skill(18);
        tomapc exit = Make<tomapc>("scriptmanager");
        exit.mask = Mask();
        Button b = ExitButton(exit.goHome);
        Host.Frame();
        Host.Click(wakeUp.gameObject);
        Assert.False(PlayerStats.IsWakeup);
        Host.Click(b.gameObject);
        Host.Run(2.1f);
        Assert.Equal("newTheater", Scene());
        // Home 4 plays the witch's stage (scene 63) and leaves QuestChino at 0 despite Chino's
        // finished level.
        Assert.Equal(63, PlayerStats.valueIn2);
        Assert.Equal(4, PlayerStats.QuestWitch);
        Assert.Equal(0, PlayerStats.QuestChino);

        Canvas();
        wakeUp = Skill(18);
        Host.Frame();
        // Now the skill shows (0/1) and costs 120; buying it spends all 120 kizuna and sets
        // IsWakeup.
        Assert.EndsWith("\n(0/1)\nNext:120", wakeUp.tty.text);
        Host.Click(wakeUp.gameObject);
        Assert.Equal((true, 0), (PlayerStats.IsWakeup, PlayerStats.kizuna));
        // Q11HeavenGardem with unlock level 0 is kept once WakeUp is owned.
        mapButton garden = Place("Q11HeavenGardem", 0, 4);
        Host.Frame();
        Assert.True(garden != null);
    }

    static playerComtrol Player()
    {
        playerComtrol p = Make<playerComtrol>("scriptmanager");
        p.cocoa = Obj("[Player]cocoa", typeof(Animator), typeof(Rigidbody2D));
        p.mainStick = Make<stickScript>("stick");
        p.chkPoint = Obj("chkPoint");
        return p;
    }

    /// <summary>
    /// Drags the stick right by dx from (100, 100); release true lets go.
    /// </summary>
    static void Push(playerComtrol p, float dx, bool release = false)
    {
        Host.Drag(p.mainStick.gameObject, new Vector2(100, 100), new Vector2(100 + dx, 100), release);
    }

    [Fact]
    public void J14_a_drag_right_walks_the_player_right_facing_right_and_the_camera_follows()
    {
        playerComtrol p = Player();
        p.borderRight = 50;
        Host.Frame();
        Push(p, 100);
        Host.Run(5);
        Assert.True(p.cocoa.GetComponent<Rigidbody2D>().velocity.x > 0);
        // A negative x scale faces right, and actionSwitch is 1 while moving and back to 0 after
        // release.
        Assert.True(p.cocoa.transform.localScale.x < 0);
        Assert.Equal(1, p.cocoa.GetComponent<Animator>().GetInteger("actionSwitch"));
        Assert.Equal(2f, camera.transform.position.x, 0.1f);
        p.cocoa.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        // Moving the player to x 10 puts the camera at x 12 and y 1.5.
        Assert.Equal(12f, camera.transform.position.x, 0.1f);
        Assert.Equal(1.5f, camera.transform.position.y, 0.001f);
        Push(p, 100, true);
        Host.Frame();
        Assert.Equal(0f, p.cocoa.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(0, p.cocoa.GetComponent<Animator>().GetInteger("actionSwitch"));
    }

    [Fact]
    public void Home_4_draws_the_player_small_and_lower_and_a_return_point_is_used_once()
    {
        parameters.home = 4;
        PlayerStats.backIchi = new Vector3(12, -0.64f, 0);
        playerComtrol back = Player(), next = Player();
        Host.Frame();
        // The first player takes the stored return point, which is then cleared, so the second
        // starts at (0, -0.65, 0).
        Assert.Equal(new Vector3(12, -0.64f, 0), back.cocoa.transform.position);
        Assert.Equal(new Vector3(0, -0.65f, 0), next.cocoa.transform.position);
        Assert.Equal(Vector3.zero, PlayerStats.backIchi);
        Push(next, 100);
        Host.Frame();
        // Home 4 scales the player to 0.4, with a negative x for facing right.
        Assert.Equal(new Vector3(-0.4f, 0.4f, 1), next.cocoa.transform.localScale);
    }

    [Fact]
    public void A_room_door_moves_the_player_camera_and_walk_bounds_half_a_second_after_a_tap()
    {
        Canvas();
        playerComtrol p = Player();
        roomTransport door = Make<roomTransport>("door");
        door.cocoa = p.cocoa;
        door.changeMask = Mask();
        door.tagX = 20;
        door.tagY = -1;
        door.resetBorderR = 9;
        Host.Frame();
        Host.Tap(door.gameObject);
        Assert.True(door.changeMask.activeSelf);
        // The move lands between 0.4 s and 0.6 s after the tap.
        Host.Run(0.4f);
        Assert.Equal(0f, p.cocoa.transform.position.x);
        Host.Run(0.2f);
        Assert.Equal(new Vector3(20, -1, 0), p.cocoa.transform.position);
        Assert.True(p.cocoa.transform.localScale.x < 0);
        // The camera sits at the player's x + 2, and the walk bounds become -24 and resetBorderR.
        Assert.Equal(new Vector3(22, -1, -10), camera.transform.position);
        Assert.Equal(-24f, p.borderLeft);
        Assert.Equal(9f, p.borderRight);
    }
}
