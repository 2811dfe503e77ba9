/*
 * Checks PlayerStats persistence and rules: a full save and load through the title, a broken save
 * leaving state alone, the theater choice when a friend's stage is finished, and the clamping
 * setters. The fixture starts in openScene with home 2.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests : World
{
    public SaveTests() : base("openScene", 2) { }

    openScript Title()
    {
        openScript title = Make<openScript>("title", typeof(AudioSource));
        title.chkPoint1 = Obj("chk1");
        title.chkPoint2 = Obj("chk2");
        // GameObject.Find only finds active objects, so each is made and looked up while active,
        // and fileDeletePlane is hidden only after it is found.
        foreach (string n in new[] { "zoomOutMask", "fileDeletePlane", "hosi1", "hosi2", "hosi3", "sky", "house", "hikari" }) Obj(n);
        title.zoomOutMask = GameObject.Find("zoomOutMask");
        title.fileDeletePlane = GameObject.Find("fileDeletePlane");
        title.fileDeletePlane.SetActive(false);
        title.hosi1 = GameObject.Find("hosi1"); title.hosi2 = GameObject.Find("hosi2"); title.hosi3 = GameObject.Find("hosi3");
        title.skyimage = Make<SpriteRenderer>("skyimage").gameObject;
        title.houseimage = Make<SpriteRenderer>("houseimage").gameObject;
        title.hikari = GameObject.Find("hikari");
        return title;
    }

    [Fact]
    public void J33_a_saved_game_loads_back_and_the_title_continues_at_the_saved_map()
    {
        // One value of each kind is set: plain statics, a Vector3, an array slot, wardrobe and
        // furniture list entries and the parameters flags.
        PlayerStats.Golds = 1234;
        PlayerStats.QuestChiya = 3;
        PlayerStats.havePocky = true;
        PlayerStats.backIchi = new Vector3(4, 5, 6);
        PlayerStats.PuzzleChk[2] = -3;
        memo.wardrobe[1].needWashing = 7;
        memo.furnitureSet[0].isset = true;
        parameters.isClear = true;
        PlayerStats.saveGame("Map");

        // Everything is then reset or changed, so the load has to restore each value.
        PlayerStats.resetAllParameters();
        parameters.home = 1;
        parameters.isClear = false;
        memo.furnitureSet[0].isset = false;
        Assert.Equal(0, PlayerStats.Golds);

        Host.buildScenes.Add("Map");
        openScript title = Title();
        Host.Frame();
        // gamestart loads the save at once, before any frame runs; the scene change follows within
        // 2.5 s.
        title.gamestart();
        Assert.Equal(1234, PlayerStats.Golds);
        Assert.Equal(3, PlayerStats.QuestChiya);
        Assert.True(PlayerStats.havePocky);
        Assert.Equal(new Vector3(4, 5, 6), PlayerStats.backIchi);
        Assert.Equal(-3, PlayerStats.PuzzleChk[2]);
        Assert.Equal(7, memo.wardrobe[1].needWashing);
        Assert.True(memo.furnitureSet[0].isset);
        Assert.Equal(2, parameters.home);
        Assert.True(parameters.isClear);
        Assert.Equal("Map", PlayerStats.nowMapName);
        Host.Run(2.5f);
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A_save_that_cannot_be_read_leaves_the_game_as_it_was()
    {
        PlayerStats.Golds = 50;
        // A truncated JSON object: loadingGame returns false and Golds keeps 50.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "heavengarden.sav"), "{\"Golds\":900");
        Assert.False(PlayerStats.loadingGame());
        Assert.Equal(50, PlayerStats.Golds);
    }

    [Fact]
    public void A_finished_stage_plays_its_scene_once_then_home_is_the_room()
    {
        PlayerStats.QuestSyaro = 2;
        PlayerStats.SyaroQuestLevel = 1000;
        // A finished level (1000) on QuestSyaro stage 2 plays theater scene 42 once, moves to
        // stage 3 and resets the level, so the next call just goes to the room.
        Assert.Equal("newTheater", PlayerStats.mapThreaterChk());
        Assert.Equal(42, PlayerStats.valueIn2);
        Assert.Equal(3, PlayerStats.QuestSyaro);
        Assert.Equal(0, PlayerStats.SyaroQuestLevel);
        Assert.Equal("room1Scene", PlayerStats.mapThreaterChk());

        // The last stage is finalScripts' to end, and home 4 follows only the witch.
        PlayerStats.QuestChino = parameterD.QuestChino.Length - 1;
        PlayerStats.ChinoQuestLevel = 1000;
        Assert.Equal("room1Scene", PlayerStats.mapThreaterChk());
        // In home 4 the witch's finished stage plays (scene 60), and LisaQuestLevel is left as it
        // was.
        parameters.home = 4;
        PlayerStats.QuestLisa = 1;
        PlayerStats.LisaQuestLevel = 1000;
        PlayerStats.WitchQuestLevel = 1000;
        Assert.Equal("newTheater", PlayerStats.mapThreaterChk());
        Assert.Equal(60, PlayerStats.valueIn2);
        Assert.Equal(1000, PlayerStats.LisaQuestLevel);
    }

    [Fact]
    public void The_setters_keep_points_between_zero_and_the_maximum()
    {
        // Example: -1000 hearts clamp to 0 and 1000 clamp to the maximum, which is at least 100;
        // an in-range value such as 7 star is kept.
        PlayerStats.setHeart(-1000);
        Assert.Equal(0, PlayerStats.heart);
        PlayerStats.setHeart(1000);
        Assert.Equal(PlayerStats.getMaxHeart(), PlayerStats.heart);
        Assert.True(PlayerStats.heart >= 100);
        PlayerStats.setKizuna(5000);
        Assert.Equal(PlayerStats.getFixedKizuna(), PlayerStats.kizuna);
        PlayerStats.setSolar(-5);
        PlayerStats.setLuna(5000);
        PlayerStats.setStar(7);
        Assert.Equal(0, PlayerStats.sora);
        Assert.Equal(PlayerStats.getMaxLuna(), PlayerStats.luna);
        Assert.Equal(7, PlayerStats.star);
    }
}
