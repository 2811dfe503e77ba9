/*
 * Runs the title and home-picker scripts from a first start and checks which scene each path opens
 * and when. A new game goes to the picker, a readable save continues on its map or in the room,
 * and an unreadable one offers deletion first. The picker tests check wrapping, the hidden home
 * before and after a clear, and what confirming saves.
 */
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OpeningTests : World
{
    // A first start: no home chosen yet.
    public OpeningTests() : base("openScene", -1) { }

    /// <summary>
    /// The save file these tests write and read directly.
    /// </summary>
    string SavePath { get { return Path.Combine(saveFolder, "heavengarden.sav"); } }

    // The title scene as it holds openScript: markers in view, masks and the backdrop's parts.
    private static openScript Title()
    {
        openScript title = Make<openScript>("title", typeof(AudioSource));
        title.chkPoint1 = Obj("chkPoint1");
        title.chkPoint2 = Obj("chkPoint2");
        title.zoomOutMask = Obj("zoomOutMask");
        title.fileDeletePlane = Obj("fileDeletePlane");
        // Both start hidden, so the tests can see the title show them.
        title.zoomOutMask.SetActive(false);
        title.fileDeletePlane.SetActive(false);
        title.hosi1 = Obj("hosi1");
        title.hosi2 = Obj("hosi2");
        title.hosi3 = Obj("hosi3");
        title.skyimage = Obj("sky", typeof(SpriteRenderer));
        title.houseimage = Obj("house", typeof(SpriteRenderer));
        title.hikari = Obj("hikari");
        // One frame runs before the title is handed to a test.
        Host.Frame();
        return title;
    }

    // The home picker scene as it holds hScript.
    private static hScript Picker()
    {
        hScript picker = Make<hScript>("picker", typeof(AudioSource));
        picker.changeMask = Obj("changeMask");
        picker.mimamori = Make<SpriteRenderer>("mimamori");
        picker.usaMask = Make<SpriteRenderer>("usaMask");
        picker.chkPoint = Obj("chkPoint");
        picker.witchButton = Obj("witchButton");
        picker.witchButtonLight = Obj("witchButtonLight");
        picker.confirmPlane = Obj("confirmPlane");
        picker.imageMask = Obj("imageMask");
        picker.imageMask.SetActive(false);
        picker.rabbitHouse = Obj("rabbitHouse");
        picker.rizeIe = Obj("rizeIe");
        picker.amausa = Obj("amausa");
        picker.syaroIe = Obj("syaroIe");
        picker.houseName = Make<Text>("houseName");
        picker.effectExplantion = Make<Text>("effect");
        picker.effectExplantion2 = Make<Text>("effect2");
        Host.Frame();
        return picker;
    }

    [Fact]
    public void J2_title_with_no_save_starts_a_new_game_at_the_home_picker()
    {
        openScript title = Title();
        title.gamestart();
        // The mask shows at once, and the picker opens between 1.9 s and 2.1 s.
        Assert.True(title.zoomOutMask.activeSelf);
        Host.Run(1.9f);
        Assert.Equal("openScene", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("hsScene", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// A saved map in the build list is reopened; one that is not falls back to the room.
    /// </summary>
    [Theory]
    [InlineData("Map", "Map")]
    [InlineData("noSuchScene", "room1Scene")]
    public void J2_title_with_a_save_continues_on_the_saved_map_or_in_the_room(string saved, string opened)
    {
        Host.buildScenes.Add("Map");
        // Home 2 goes into the save, then the home and map name are cleared, so only loading can
        // bring them back.
        parameters.home = 2;
        PlayerStats.saveGame(saved);
        parameters.home = -1;
        PlayerStats.nowMapName = string.Empty;
        openScript title = Title();
        title.gamestart();
        Host.Run(2.1f);
        // Map is taken off the build list again once the run is done.
        Host.buildScenes.Remove("Map");
        Assert.Equal(opened, SceneManager.GetActiveScene().name);
        Assert.Equal(2, parameters.home);
    }

    [Fact]
    public void J2_an_unreadable_save_offers_deleting_it_and_then_a_new_game()
    {
        Directory.CreateDirectory(saveFolder);
        File.WriteAllText(SavePath, "{ not a save");
        openScript title = Title();
        title.gamestart();
        Host.Run(2.1f);
        // The delete prompt replaces the zoom-out and the scene stays; deleting removes the file,
        // and a second start is a new game.
        Assert.True(title.fileDeletePlane.activeSelf);
        Assert.False(title.zoomOutMask.activeSelf);
        Assert.Equal("openScene", SceneManager.GetActiveScene().name);
        title.deleteSaveFiles();
        Assert.False(File.Exists(SavePath));
        title.gamestart();
        Host.Run(2.1f);
        Assert.Equal("hsScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J3_picker_wraps_hides_the_uncleared_home_and_confirm_saves_and_plays_the_intro()
    {
        FloatTextPrefab();
        hScript picker = Picker();
        Assert.Equal("静かなカフェ", picker.houseName.text);
        // Each pick takes effect within 0.6 s; going left from the first home wraps to the hidden
        // one, shown as "?????" with witchButton and rabbitHouse hidden.
        picker.Lpoint();
        Host.Run(0.6f);
        Assert.Equal("?????", picker.houseName.text);
        Assert.False(picker.witchButton.activeSelf);
        Assert.False(picker.rabbitHouse.activeSelf);
        picker.Rpoint();
        Host.Run(0.6f);
        Assert.Equal("静かなカフェ", picker.houseName.text);
        Assert.True(picker.witchButton.activeSelf);
        // Two more steps right land on the home saved as 2 below.
        picker.Rpoint();
        picker.Rpoint();
        Host.Run(0.6f);
        Assert.Equal("和風喫茶店", picker.houseName.text);

        picker.selectionConfirm();
        Host.Frame();
        Assert.Contains("セーブ中...", Messages());
        // Confirming writes home 2 with the room as the map to start on.
        JsonNode save = JsonNode.Parse(File.ReadAllText(SavePath));
        Assert.Equal(2, (int)save["home"]);
        Assert.Equal("room1Scene", (string)save["nowMapName"]);
        // The intro opens between 2.8 s and 3.1 s, with valueIn2 equal to the chosen home in both
        // picker tests.
        Host.Run(2.8f);
        Assert.Equal("openScene", SceneManager.GetActiveScene().name);
        Host.Run(0.3f);
        Assert.Equal("newTheater", SceneManager.GetActiveScene().name);
        Assert.Equal(2, PlayerStats.valueIn2);
    }

    [Fact]
    public void J3_after_a_clear_the_picker_opens_on_the_hidden_home_and_confirms_it()
    {
        // After a clear the picker opens on the hidden home, and confirming it dresses wardrobe[0]
        // in a new top.
        parameters.isClear = true;
        hScript picker = Picker();
        Assert.Equal("しあわせなカフェ", picker.houseName.text);
        Assert.True(picker.witchButton.activeSelf);
        Assert.Equal("効果：夢幻回廊", picker.effectExplantion2.text);
        picker.selectionConfirm();
        Host.Run(3.1f);
        Assert.Equal("newTheater", SceneManager.GetActiveScene().name);
        Assert.Equal(4, PlayerStats.valueIn2);
        Assert.Equal("ヘブゴデdoll衣装03", memo.wardrobe[0].upCloth);
    }
}
