/*
 * Tests that drive the game's menu scripts through the stub host: the item upgrade screen, skills,
 * the notebook, the wardrobe, the shops and furniture placement. Each test builds its scene with
 * World's helpers, fills in the script's inspector fields and runs Host.Frame so the scripts start
 * and build their buttons. It then clicks or taps objects and checks PlayerStats, the memo lists,
 * label texts and Messages(). ButtonPrefab and Furniture register the prefabs that the scripts
 * clone, and the game state they touch is static and shared.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    // An item button prefab as the menus clone it: its marker script, a Button, an Image, a label
    // (child 0) and the selection mark (child 1).
    static GameObject ButtonPrefab(Type marker)
    {
        // The marker must be furItems or clothItemScript. Any other type makes the else branch
        // below dereference a null clothItemScript.
        GameObject b = Obj("itemButton", marker, typeof(Button), typeof(Image));
        Child(b, "label", typeof(Text));
        GameObject maru = Child(b, "maru");
        // The selection mark is child 1 and is stored on whichever marker script the prefab
        // carries, so the tests can read it later through transform.GetChild(1).
        if (b.GetComponent<furItems>() != null) b.GetComponent<furItems>().maru = maru;
        else b.GetComponent<clothItemScript>().maru = maru;
        // The built button goes to Host.Prefab with no resource path, and the object it returns is
        // what the menu scripts receive as their prefab field.
        return Host.Prefab(null, b);
    }

    // A fresh furniture list (the list outlives a new game) with a tagged prefab per item.
    static void Furniture(params furnitureItems[] items)
    {
        // With no arguments the list is left empty, which is how the wash-date test gets a screen
        // with no furniture buttons.
        memo.furnitureSet = new List<furnitureItems>(items);
        foreach (furnitureItems f in items)
        {
            GameObject g = Obj(f.objectname, typeof(SpriteRenderer));
            // The tag lets the placement test find placed clones with
            // FindGameObjectsWithTag("furniture").
            g.tag = "furniture";
            g.GetComponent<SpriteRenderer>().sprite = new Sprite { name = f.objectname };
            // The prefab is registered under "object/furniture/" plus the item's objectname, and
            // its sprite carries the same name.
            Host.Prefab("object/furniture/" + f.objectname, g);
        }
    }

    static GameObject Button<T>(int id) where T : Component
    {
        foreach (T b in Host.All<T>())
            if ((b is furItems f ? f.ItemId : (b as clothItemScript).ItemId) == id) return b.gameObject;
        return null;
    }

    /// <summary>
    /// The Text sits one level below a "Row" parent, so the notebook tests can check whether a row
    /// was hidden through transform.parent.
    /// </summary>
    static Text Label(string name) { return Child(Obj(name + "Row"), name, typeof(Text)).GetComponent<Text>(); }

    static enupScript ItemScreen()
    {
        enupScript s = Make<enupScript>("enup");
        s.prefFurniture = ButtonPrefab(typeof(furItems));
        s.prefCloth = ButtonPrefab(typeof(clothItemScript));
        s.mask = Obj("mask");
        s.confirmPlane = Obj("confirmPlane");
        s.deleteInfoPlane = Obj("deleteInfoPlane");
        // Both planes start inactive, so a later activeSelf of true shows that the screen itself
        // opened them.
        s.confirmPlane.SetActive(false);
        s.deleteInfoPlane.SetActive(false);
        s.chkPoint = Obj("chkPoint");
        s.tty = Make<Text>("tty");
        s.deleteInfoTty = Make<Text>("deleteInfo");
        s.KizunaTty = Make<Text>("kizuna");
        s.shinePlane = Make<Animator>("shine");
        // The frame runs the screen's start-up, which builds one button per furniture item and per
        // wardrobe item before the test clicks anything.
        Host.Frame();
        return s;
    }

    [Fact]
    public void J27_item_screen_upgrades_enchants_and_discards_the_selected_item()
    {
        FloatTextPrefab();
        Furniture(new furnitureItems { objectname = "chair", Enchantment = 10, Remodeling = 3 },
                  new furnitureItems { objectname = "desk", Enchantment = 15, Remodeling = 1 });
        enupScript s = ItemScreen();
        Assert.Equal(2, Host.All<furItems>().Count);
        // Three clothes buttons appear with no wardrobe item added, so the wardrobe begins with
        // three entries. This is also why an added item is index 3.
        Assert.Equal(3, Host.All<clothItemScript>().Count);

        Host.Click(Button<furItems>(1));
        Host.Frame();
        // The click plus a frame makes child 1 of the selected button (its mark) active.
        Assert.True(Button<furItems>(1).transform.GetChild(1).gameObject.activeSelf);
        Assert.StartsWith("リモデルレベル: 1", s.tty.text);
        PlayerStats.kizuna = 60;
        s.upgreat();
        // The desk costs 50 points to remodel: kizuna drops from 60 to 10 and its Remodeling goes
        // from 1 to 2.
        Assert.Equal((10, 2), (PlayerStats.kizuna, memo.furnitureSet[1].Remodeling));
        s.Enchantment();
        // With 10 points the enchant is refused and the message names a cost of 25. Raising kizuna
        // to 30 then buys it, leaving 5.
        Assert.Equal(new[] { "スキルポイントが\n不足しています(25必要)" }, Messages());
        PlayerStats.kizuna = 30;
        s.Enchantment();
        Assert.Equal(5, PlayerStats.kizuna);
        // The new Enchantment is only bounded to 10..16 rather than fixed to one number.
        Assert.InRange(memo.furnitureSet[1].Enchantment, 10, 16);

        s.DeleteItems();
        // Discarding the selected desk leaves only the chair in memo.furnitureSet.
        Assert.Equal("chair", Assert.Single(memo.furnitureSet).objectname);
        Assert.True(s.deleteInfoPlane.activeSelf);
        Assert.NotEqual("", s.deleteInfoTty.text);
        Host.Frame();
        // After the next frame the screen has been rebuilt with a single furniture button,
        // renumbered to ItemId 0.
        Assert.Equal(0, Assert.Single(Host.All<furItems>()).ItemId);
        Assert.Equal(3, Host.All<clothItemScript>().Count);
    }

    [Fact]
    public void Item_screen_refuses_nothing_selected_starting_or_worn_clothes_and_items_it_cannot_raise()
    {
        FloatTextPrefab();
        Furniture(new furnitureItems { objectname = "chair", Enchantment = 10, Remodeling = 3 });
        memo.wardrobe.Add(new wardrobeItems { type = 1, Enchantment = 0, Remodeling = 1 });
        enupScript s = ItemScreen();
        // kizuna is high enough that none of the refusals below can be caused by a lack of points.
        // The final check shows that none of them spent any.
        PlayerStats.kizuna = 200;
        s.Enchantment();
        Host.Click(Button<clothItemScript>(0));
        s.Enchantment();
        // Clothes item 0 is one of the starting items, so asking to discard it is refused and the
        // confirm plane stays shut.
        s.openDeleteConfirmPlane();
        s.DeleteItems();
        Host.Click(Button<clothItemScript>(3));
        // Item 3 already has Remodeling 1 and type 1, and it is refused just like the chair at
        // Remodeling 3 below.
        s.upgreat();
        Host.Click(Button<furItems>(0));
        s.upgreat();
        // The six messages are expected in call order, one for each refused call above.
        Assert.Equal(new[] { "選択しているものがないです", "このアイテムは\nエンチャントできません",
            "このアイテムは\n捨てる事ができません", "着ている服は\n捨てられません",
            "このアイテムは\nアップグレードできません", "このアイテムは\nアップグレードできません" }, Messages());
        Assert.Equal(200, PlayerStats.kizuna);
        Assert.Equal(4, memo.wardrobe.Count);
        Assert.False(s.confirmPlane.activeSelf);
        // With the chair selected the same call opens the confirm plane, so the earlier refusal
        // depended on the selected item.
        s.openDeleteConfirmPlane();
        Assert.True(s.confirmPlane.activeSelf);
    }

    [Fact]
    public void Item_screen_shows_a_passed_wash_date_as_ready_and_a_coming_one_as_days_left()
    {
        Furniture();
        memo.wardrobe.Add(new wardrobeItems { type = 2, Enchantment = 1, Remodeling = 1, needWashing = 3 });
        // The item's needWashing of 3 is before day 5, so its description starts with the ready
        // mark.
        PlayerStats.nowDayPass = 5;
        PlayerStats.kizuna = 200;
        enupScript s = ItemScreen();
        Host.Click(Button<clothItemScript>(3));
        Assert.StartsWith("[可]\n", s.tty.text);
        // Each time tty is cleared first, so the following StartsWith proves that the call rewrote
        // the description.
        s.tty.text = "";
        s.Enchantment();
        Assert.StartsWith("[可]\n", s.tty.text);
        s.tty.text = "";
        s.upgreat();
        Assert.StartsWith("[可]\n", s.tty.text);
        memo.wardrobe[3].needWashing = 7;
        Host.Click(Button<clothItemScript>(3));
        // With needWashing moved to 7, clicking again shows the days left: 7 - 5 = 2.
        Assert.StartsWith("洗う日程: 2日間\n", s.tty.text);
    }

    [Fact]
    public void J28_skill_label_shows_level_and_cost_and_a_click_buys_a_level_only_with_enough_points()
    {
        skillAct skill = Skill(0);
        PlayerStats.soraWise = 2;
        PlayerStats.kizuna = 9;
        Host.Frame();
        // Skill 0 reads PlayerStats.soraWise as its level, shown as 2 of 10, with a next cost of
        // 10.
        Assert.EndsWith("\n(2/10)\nNext:10", skill.tty.text);
        Host.Click(skill.gameObject);
        // With 9 points, one below the cost of 10, the click changes nothing.
        Assert.Equal((9, 2), (PlayerStats.kizuna, PlayerStats.soraWise));
        PlayerStats.kizuna = 15;
        Host.Click(skill.gameObject);
        // With 15 points the purchase costs 10: kizuna goes from 15 to 5, soraWise from 2 to 3,
        // and the next cost becomes 20.
        Assert.Equal((5, 3), (PlayerStats.kizuna, PlayerStats.soraWise));
        Assert.EndsWith("\n(3/10)\nNext:20", skill.tty.text);
    }

    [Fact]
    public void Skills_3_and_8_raise_the_skill_point_maximum_and_the_town_knowledge_from_their_own_cost_tables()
    {
        skillAct kizuna = Skill(3), town = Skill(8);
        // One below the smaller of the two first costs, so neither skill can be bought yet.
        PlayerStats.kizuna = Math.Min(parameterD.skillRequestKizuna[0], parameterD.skillRequest10[0]) - 1;
        Host.Frame();
        Assert.EndsWith("\n(0/10)\nNext:" + parameterD.skillRequestKizuna[0], kizuna.tty.text);
        Host.Click(kizuna.gameObject);
        Host.Click(town.gameObject);
        Assert.Equal((0, 0), (PlayerStats.fixedKizuna, PlayerStats.knowledgeofTown));
        PlayerStats.kizuna = 100;
        Host.Click(kizuna.gameObject);
        // Level 1 of skill 3 sets fixedKizuna to 1 and makes getFixedKizuna return 110. It takes
        // skillRequestKizuna[0] from 100.
        Assert.Equal((1, 110, 100 - parameterD.skillRequestKizuna[0]), (PlayerStats.fixedKizuna, PlayerStats.getFixedKizuna(), PlayerStats.kizuna));
        Assert.EndsWith("\n(1/10)\nNext:" + parameterD.skillRequestKizuna[1], kizuna.tty.text);
        // Exactly the town skill's first cost is enough: the purchase leaves kizuna at 0.
        PlayerStats.kizuna = parameterD.skillRequest10[0];
        Host.Click(town.gameObject);
        Assert.Equal((1, 0), (PlayerStats.knowledgeofTown, PlayerStats.kizuna));
        Assert.EndsWith("\n(1/10)\nNext:" + parameterD.skillRequest10[1], town.tty.text);
    }

    static noteOpen Notebook()
    {
        noteOpen n = Make<noteOpen>("note");
        n.HeartShow = Label("heart");
        n.GoldsShow = Label("golds");
        n.pocky = Obj("pocky");
        n.myPlaneFortune = Obj("fortune");
        // The fortune, stats and puzzle pages are found through their children, so each gets the
        // child component that setNoteContent looks up.
        Child(n.myPlaneFortune, "card", typeof(Image));
        n.myPlaneStats = Obj("stats");
        Child(n.myPlaneStats, "TextExp", typeof(Text));
        n.PanelPuzzle = Obj("puzzle");
        Child(n.PanelPuzzle, "tag1", typeof(Image));
        Child(n.PanelPuzzle, "tag2", typeof(Image));
        n.lisaFin = Obj("lisaFin", typeof(Image));
        n.chiyaFin = Obj("chiyaFin", typeof(Image));
        n.syaroFin = Obj("syaroFin", typeof(Image));
        n.chinoFin = Obj("chinoFin", typeof(Image));
        n.daysLeft = Label("daysLeft");
        n.cardsExplent = Label("cards");
        n.RelationLisa = Label("rLisa");
        n.RelationChiya = Label("rChiya");
        n.RelationSyaro = Label("rSyaro");
        n.RelationChino = Label("rChino");
        n.QLisa = Label("qLisa");
        n.QChiya = Label("qChiya");
        n.QSyaro = Label("qSyaro");
        n.QChino = Label("qChino");
        Host.Frame();
        return n;
    }

    [Fact]
    public void J29_notebook_pages_show_fortune_stats_friends_puzzle_and_quests()
    {
        noteOpen n = Notebook();
        PlayerStats.dayFortune = 5;
        PlayerStats.Exps = 2250;
        PlayerStats.LisaTmp = 3;
        PlayerStats.LisaFix = 1;
        PlayerStats.PuzzleChk[1] = -2;
        PlayerStats.QuestLisa = 8;
        PlayerStats.QuestChino = 1;
        PlayerStats.jobSkillCofe = 2;
        n.setNoteContent();

        // Fortune 5 selects the tarot sprite whose name ends in "05".
        Assert.Equal("image/icons/ヘブゴデタロット05", n.myPlaneFortune.GetComponentInChildren<Image>().sprite.name);
        Assert.StartsWith("[5.", n.cardsExplent.text);
        // 2250 experience is expected to read as level 3 with 50 of 1400 toward the next level.
        Assert.Equal("Lv.3(50/1400)", n.myPlaneStats.GetComponentsInChildren<Text>()[0].text);
        Assert.Equal("3 / 1", n.RelationLisa.text);
        var tags = n.PanelPuzzle.GetComponentsInChildren<Image>();
        // With PuzzleChk[1] at -2, the first tag is drawn half transparent and the second opaque.
        Assert.Equal(("image/icons/itemplus77-1", 0.5f), (tags[0].sprite.name, tags[0].color.a));
        Assert.Equal(("image/icons/itemplus77-2", 1f), (tags[1].sprite.name, tags[1].color.a));
        // QuestLisa at 8 shows Lisa's finished mark and leaves her quest text empty. QuestChino at
        // 1 shows 66% and keeps Chino's mark hidden.
        Assert.True(n.lisaFin.activeSelf);
        Assert.Equal("", n.QLisa.text);
        Assert.EndsWith("Completion Rate : 66%", n.QChino.text);
        Assert.False(n.chinoFin.activeSelf);
    }

    [Fact]
    public void Notebook_in_home_4_shows_only_the_witch_quest_and_hides_chinos_rows()
    {
        // home is set before the notebook is built and filled, so the page layout for home 4 is
        // the one under test.
        parameters.home = 4;
        noteOpen n = Notebook();
        PlayerStats.QuestWitch = 2;
        PlayerStats.WitchQuestLevel = 500;
        n.setNoteContent();
        Assert.False(n.QLisa.transform.parent.gameObject.activeSelf);
        Assert.False(n.RelationChino.transform.parent.gameObject.activeSelf);
        Assert.True(n.RelationLisa.transform.parent.gameObject.activeSelf);
        // In home 4 the QChino label carries the witch quest. WitchQuestLevel 500 is expected to
        // show 50%.
        Assert.StartsWith("[3．", n.QChino.text);
        Assert.EndsWith("Completion Rate : 50%", n.QChino.text);
    }

    [Fact]
    public void J30_wardrobe_first_tap_describes_second_tap_wears_and_dresses_the_doll()
    {
        wardrobeScript w = Make<wardrobeScript>("wardrobe");
        w.tty = Make<Text>("tty");
        w.pref = ButtonPrefab(typeof(clothItemScript));
        // Every GameObject field except pref is filled by reflection with an object that has a
        // SpriteRenderer, so each doll part can receive a sprite.
        foreach (FieldInfo f in typeof(wardrobeScript).GetFields())
            if (f.FieldType == typeof(GameObject) && f.Name != "pref") f.SetValue(w, Obj(f.Name, typeof(SpriteRenderer)));
        memo.wardrobe.Add(new wardrobeItems { type = 2, imgs = "sk", sitaCloth = "sk", sitamomo = "sm", Enchantment = 1 });
        Host.Frame();
        Assert.Equal(4, Host.All<clothItemScript>().Count);

        Host.Click(Button<clothItemScript>(3));
        Assert.True(memo.wardrobe[3].isSelected);
        // The first tap only selects and describes: starting item 1 stays worn and item 3 is not
        // worn yet.
        Assert.Equal((true, false), (memo.wardrobe[1].isWear, memo.wardrobe[3].isWear));
        Assert.StartsWith("[可]\nタイプ：スカート\n", w.tty.text);

        Host.Click(Button<clothItemScript>(3));
        // The second tap wears item 3 and takes item 1 off, while item 0 stays worn.
        Assert.Equal((false, true), (memo.wardrobe[1].isWear, memo.wardrobe[3].isWear));
        Assert.True(memo.wardrobe[0].isWear);
        Assert.StartsWith("[装備中]\n", w.tty.text);
        Assert.Equal("image/dollcloth/sk", w.skirt.GetComponent<SpriteRenderer>().sprite.name);
        // Wearing the skirt also sets the bare-leg body sprite and the under-layer sprite from the
        // item's sitamomo.
        Assert.Equal("image/dollbody/ココア4", w.Rmomo.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("image/dollcloth/sm", w.Rsitamomo.GetComponent<SpriteRenderer>().sprite.name);
    }

    static ShopClothItem ShopEntry(int cost)
    {
        // The entry carries an Animator, which the shop entry script needs.
        ShopClothItem e = Make<ShopClothItem>("entry", typeof(Animator));
        e.tty = Make<Text>("entryText");
        e.img = Make<Image>("entryImage");
        e.cost = cost;
        return e;
    }

    [Fact]
    public void J31_shops_sell_clothes_and_goods_and_a_shop_opens_its_panel()
    {
        FloatTextPrefab();
        ShopClothItem skirt = ShopEntry(100);
        skirt.isSkirt = true;
        skirt.sitaCloth = "sk";
        skirt.sitamomo = "sm";
        ShopAct bread = Make<ShopAct>("bread", typeof(Animator));
        bread.shopId = 1;
        GameObject canvas = Canvas();
        GameObject panel = Child(canvas, "PanelShopNormal");
        panel.SetActive(false);
        shopOpen door = Make<shopOpen>("shop");
        door.shopPlane = panel;
        PlayerStats.Golds = 250;
        Host.Frame();
        Assert.Equal("タイプ：スカート\nCost : 100 Golds", skirt.tty.text);
        Assert.Equal("image/dollcloth/sk", skirt.img.sprite.name);

        // The skirt purchase adds wardrobe entry 3 with the entry's type and under-layer names,
        // not worn.
        Host.Click(skirt.gameObject);
        wardrobeItems bought = memo.wardrobe[3];
        Assert.Equal((2, "sk", "sm", false), (bought.type, bought.sitaCloth, bought.sitamomo, bought.isWear));
        Assert.Equal(new[] { "購入しました" }, Messages());
        Host.Click(bread.gameObject);
        // Golds go 250 to 150 for the skirt, then to 50 for shop 1's item, which also raises sora
        // to 20 and plays the buy animation.
        Assert.Equal((50, 20), (PlayerStats.Golds, PlayerStats.sora));
        Assert.Equal("shopItemOnbuy", bread.GetComponent<Animator>().playing);

        // No mask is under the canvas, so the tap opens the shop panel.
        Host.Tap(door.gameObject);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void Shops_refuse_without_golds_or_room_and_stay_shut_under_the_ui()
    {
        FloatTextPrefab();
        Furniture(new furnitureItems { objectname = "chair" });
        // Seven furniture items fill the list, so buying another is refused for lack of room.
        for (int i = 1; i < 7; i++) memo.furnitureSet.Add(new furnitureItems { objectname = "chair" });
        ShopClothItem chair = ShopEntry(100);
        chair.isFurtune = true;
        chair.objectname = "chair";
        ShopClothItem empty = ShopEntry(100);
        ShopAct bread = Make<ShopAct>("bread", typeof(Animator));
        bread.shopId = 1;
        GameObject canvas = Canvas();
        GameObject mask = Child(canvas, "mask");
        shopOpen door = Make<shopOpen>("shop");
        door.shopPlane = Obj("PanelShopfur");
        door.shopPlane.SetActive(false);
        PlayerStats.Golds = 99;
        Host.Frame();
        // An entry that is neither skirt nor furniture is gone after the first frame. Its implicit
        // bool is false once destroyed.
        Assert.False(empty.gameObject);

        Host.Click(chair.gameObject);
        Host.Click(bread.gameObject);
        PlayerStats.Golds = 100;
        Host.Click(chair.gameObject);
        // Only two messages appear: the bread click at 99 Golds adds none, yet it buys nothing, as
        // sora stays 0. The chair at exactly 100 Golds fails only for room.
        Assert.Equal(new[] { "ゴールド不足", "アイテムがいっぱい" }, Messages());
        Assert.Equal((100, 7, 0), (PlayerStats.Golds, memo.furnitureSet.Count, PlayerStats.sora));

        Host.Tap(door.gameObject);
        // The active mask under the canvas keeps the tap from opening the panel. Once the mask is
        // off and a frame has run, the same tap opens it.
        Assert.False(door.shopPlane.activeSelf);
        mask.SetActive(false);
        Host.Frame();
        Host.Tap(door.gameObject);
        Assert.True(door.shopPlane.activeSelf);
    }

    [Fact]
    public void J32_furniture_first_tap_selects_second_places_it_at_the_player_third_takes_it_away()
    {
        Furniture(new furnitureItems { objectname = "chair", isset = true, myx = -2 }, new furnitureItems { objectname = "desk" });
        furScript fur = Make<furScript>("fur");
        fur.Cocoa = Obj("Cocoa");
        fur.Cocoa.transform.position = new Vector3(3, 1, 0);
        fur.pref = ButtonPrefab(typeof(furItems));
        fur.tty = Make<Text>("tty");
        Host.Frame();
        GameObject desk = Button<furItems>(1);

        Host.Click(desk);
        Host.Frame();
        Assert.True(desk.transform.GetChild(1).gameObject.activeSelf);
        // A first tap and a frame mark the desk but place nothing, not even the chair whose isset
        // is already true.
        Assert.Empty(GameObject.FindGameObjectsWithTag("furniture"));
        Host.Click(desk);
        GameObject placed = Assert.Single(GameObject.FindGameObjectsWithTag("furniture"));
        // The second tap places a desk clone at Cocoa's position and stores 3, Cocoa's x, as the
        // item's myx.
        Assert.Equal(("desk(Clone)", new Vector3(3, 1, 0)), (placed.name, placed.transform.position));
        Assert.Equal((true, 3f), (memo.furnitureSet[1].isset, memo.furnitureSet[1].myx));
        Assert.StartsWith("[設置中]\n", fur.tty.text);

        Host.Click(desk);
        Host.Frame();
        placed = Assert.Single(GameObject.FindGameObjectsWithTag("furniture"));
        // After the third tap and a frame, the desk is gone and the only placed piece is the
        // chair, at its stored myx of -2 with y and z at 0.
        Assert.Equal(("chair(Clone)", new Vector3(-2, 0, 0)), (placed.name, placed.transform.position));
        Assert.False(memo.furnitureSet[1].isset);
    }
}
