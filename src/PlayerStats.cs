using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

/// <summary>
/// The game's state: points, skills, affection, quests and the values handed between scenes,
/// with the rules read from them and the save file.
/// </summary>
public static class PlayerStats
{
    // Points and money.
    public static int heart;
    public static int sora;
    public static int luna;
    public static int star;
    public static int kizuna;
    public static int Golds;
    public static int Exps;
    public static int Achievement;
    public static int gamePoints;
    public static int nowDayPass;
    public static int dayFortune;
    public static int endStory;
    public static int chinoClick;

    // Skill levels.
    public static int soraWise;
    public static int starWise;
    public static int lunaWise;
    public static int fixedKizuna;
    public static int heartWarm;
    public static int BSora;
    public static int GLuna;
    public static int BStar;
    public static int knowledgeofTown;
    public static int knowledgePuzzle;
    public static int communiSkill;
    public static int jobSkillSolar;
    public static int jobSkillLuna;
    public static int jobSkillStar;
    public static int jobSkillWorld;
    public static int jobSkillCupSet;
    public static int jobSkillCofe;

    // Affection.
    public static int ChinoFix;
    public static int ChinoTmp;
    public static int ChiyaFix;
    public static int ChiyaTmp;
    public static int LisaFix;
    public static int LisaTmp;
    public static int SyaroFix;
    public static int SyaroTmp;

    // Quest stages (indexes into parameterD.Quest*) and their levels (0 to 1000, 1000 = done).
    public static int QuestChino;
    public static int QuestChiya;
    public static int QuestLisa;
    public static int QuestSyaro;
    public static int QuestWitch;
    public static int ChinoQuestLevel;
    public static int ChiyaQuestLevel;
    public static int LisaQuestLevel;
    public static int SyaroQuestLevel;
    public static int WitchQuestLevel;

    public static bool havePocky;
    public static bool IsDms;
    public static bool dmsOpen;
    public static bool IsWakeup;
    public static bool wakeUpOpen;
    public static bool isHeavenGarden;
    public static bool minigameDefent;

    /// <summary>
    /// -1 none, 0 camp, 1 festival.
    /// </summary>
    public static int nextInvite = -1;
    /// <summary>
    /// -1 until a visitor is picked.
    /// </summary>
    public static int myrandomNPC = -1;

    // Values handed between scenes; valueIn2 is the theater scene number, or the rush's customer level.
    public static int valueIn;
    public static int valueIn2;
    public static int valueIn3;
    public static int valueIn4;
    public static int valueIn5;
    public static string valueSt = string.Empty;
    public static Vector3 backIchi = new Vector3(0f, 0f, 0f);
    public static string nowMapName = string.Empty;

    /// <summary>
    /// Hidden tag ids 1 to 9: positive until found, negated when found.
    /// </summary>
    public static int[] PuzzleChk = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };

    public static void setHeart(int delta)
    {
        heart = Math.Clamp(heart + delta, 0, getMaxHeart());
    }

    public static void setSolar(int delta)
    {
        sora = Math.Clamp(sora + delta, 0, getMaxSolar());
    }

    public static void setLuna(int delta)
    {
        luna = Math.Clamp(luna + delta, 0, getMaxLuna());
    }

    public static void setStar(int delta)
    {
        star = Math.Clamp(star + delta, 0, getMaxStar());
    }

    public static void setKizuna(int delta)
    {
        kizuna = Math.Clamp(kizuna + delta, 0, getFixedKizuna());
    }

    // Every maximum has a base of 100, which is also the 100 hearts portals ask for; the rise per
    // level is parameterD.SkillData's.
    public static int getMaxHeart()
    {
        int max = 100 + heartWarm * 30;
        // Home 0 rises by one heartWarm level.
        if (parameters.home == 0) max += 30;
        return max;
    }

    public static int getMaxSolar()
    {
        return 100 + soraWise * 10;
    }

    public static int getMaxLuna()
    {
        return 100 + lunaWise * 10;
    }

    public static int getMaxStar()
    {
        return 100 + starWise * 10;
    }

    /// <summary>
    /// The maximum of kizuna (skill points).
    /// </summary>
    public static int getFixedKizuna()
    {
        return 100 + fixedKizuna * 10;
    }

    // Each effect has a base of 10, +1 per level-up (+2 in the home that favours the point), + the
    // Remodeling sum of the worn clothes with that point's enchantment.
    public static int getSolarEffect()
    {
        return 10 + BSora * 2 + getClothEnchantmentSum(1) + (getLevel() - 1) * (parameters.home == 2 ? 2 : 1);
    }

    public static int getLunaEffect()
    {
        return 10 + GLuna * 2 + getClothEnchantmentSum(2) + (getLevel() - 1) * (parameters.home == 0 ? 2 : 1);
    }

    public static int getStarEffect()
    {
        return 10 + BStar * 2 + getClothEnchantmentSum(3) + (getLevel() - 1) * (parameters.home == 1 ? 2 : 1);
    }

    /// <summary>
    /// Level 1 to 50, by the rule noteOpen.myStats shows: each parameterD.exps entry is the exp
    /// needed for one more level.
    /// </summary>
    public static int getLevel()
    {
        int exp = Exps;
        int lvl;
        for (lvl = 0; lvl < parameterD.exps.Length; lvl++)
        {
            if (exp >= parameterD.exps[lvl])
            {
                exp -= parameterD.exps[lvl];
            }
            else
            {
                break;
            }
        }
        lvl++;
        if (lvl > 50)
        {
            lvl = 50;
        }
        return lvl;
    }

    /// <summary>
    /// The study points required by today.
    /// </summary>
    public static int achievementIsPassDay()
    {
        // 100 per day passed.
        return nowDayPass * 100;
    }

    public static bool achievementIsPass()
    {
        return Achievement >= achievementIsPassDay();
    }

    /// <summary>
    /// Sum of Remodeling over the worn clothes whose Enchantment is id.
    /// </summary>
    public static int getClothEnchantmentSum(int id)
    {
        int sum = 0;
        foreach (wardrobeItems item in memo.wardrobe)
        {
            if (item.isWear && item.Enchantment == id)
            {
                sum += item.Remodeling;
            }
        }
        return sum;
    }

    /// <summary>
    /// Sum of Remodeling over the placed furniture whose Enchantment is id.
    /// </summary>
    public static int getFurEnchantmentSum(int id)
    {
        int sum = 0;
        foreach (furnitureItems item in memo.furnitureSet)
        {
            if (item.isset && item.Enchantment == id)
            {
                sum += item.Remodeling;
            }
        }
        return sum;
    }

    /// <summary>
    /// The scene to go to when coming home. A finished stage before a quest's last one moves the
    /// quest on and plays its scene once (Chino 10+n, Chiya 30+n, Syaro 40+n, Lisa 50+n, the witch
    /// 60+n); the last stages are played by finalScripts and the Heaven Garden. Home 4 follows the
    /// witch's quests only, the other homes the four friends' only. Moving the witch's quest onto
    /// its last stage, which asks for the WakeUp skill, opens that skill (wakeUpOpen).
    /// </summary>
    public static string mapThreaterChk()
    {
        if (parameters.home == 4)
        {
            bool played = finishStage(ref QuestWitch, ref WitchQuestLevel, parameterD.QuestWitch.Length, 60);
            wakeUpOpen |= played && QuestWitch == parameterD.QuestWitch.Length - 1;
            return played ? "newTheater" : "room1Scene";
        }
        if (finishStage(ref QuestChino, ref ChinoQuestLevel, parameterD.QuestChino.Length, 10)
            || finishStage(ref QuestChiya, ref ChiyaQuestLevel, parameterD.QuestChiya.Length, 30)
            || finishStage(ref QuestSyaro, ref SyaroQuestLevel, parameterD.QuestSyaro.Length, 40)
            || finishStage(ref QuestLisa, ref LisaQuestLevel, parameterD.QuestLisa.Length, 50))
        {
            return "newTheater";
        }
        return "room1Scene";
    }

    /// <summary>
    /// Moves a quest on when a stage before its last is done, and sets the scene that plays it.
    /// </summary>
    static bool finishStage(ref int quest, ref int level, int stages, int firstScene)
    {
        if (quest >= stages - 1 || level < 1000)
        {
            return false;
        }
        valueIn2 = firstScene + quest;
        quest++;
        level = 0;
        return true;
    }

    /// <summary>
    /// A purchase in the normal (ids 0-3), book (10-12) or Chiya's (20-22) shop. Without enough
    /// Golds, or with an unknown id, nothing happens.
    /// </summary>
    public static void shopScript(int shopId)
    {
        // Chiya's prices are multiples of 3, so 3000 G spent there fill the witch's stage exactly.
        int cost;
        switch (shopId)
        {
            case 0: cost = 100; break;
            case 1: cost = 100; break;
            case 2: cost = 100; break;
            case 3: cost = 100; break;
            case 10: cost = 500; break;
            case 11: cost = 1000; break;
            case 12: cost = 1000; break;
            case 20: cost = 300; break;
            case 21: cost = 600; break;
            case 22: cost = 900; break;
            default: return;
        }
        if (Golds < cost)
        {
            return;
        }
        Golds -= cost;

        switch (shopId)
        {
            case 0: setHeart(50); break;
            case 1: setSolar(20); break;
            case 2: setLuna(20); break;
            case 3: setStar(20); break;
            case 10: Achievement += 300; break;
            case 11: Exps += 1000; break;
            case 12: setKizuna(20); break;
            case 20: setHeart(100); break;
            case 21: ChiyaTmp += 1; break;
            case 22: setSolar(30); setLuna(30); setStar(30); break;
        }

        if (shopId >= 20)
        {
            // Chiya's stage 3 is done at 1000 G spent there, the witch's stage 2 at 3000 G.
            if (QuestChiya == 3 && ChiyaQuestLevel < 1000)
            {
                ChiyaQuestLevel = Math.Min(1000, ChiyaQuestLevel + cost);
            }
            if (QuestWitch == 2 && WitchQuestLevel < 1000)
            {
                WitchQuestLevel = Math.Min(1000, WitchQuestLevel + cost / 3);
            }
        }
    }

    /// <summary>
    /// New-game values. parameters.home (set just before) and parameters.isClear are kept; the
    /// wardrobe goes back to its starting clothes.
    /// </summary>
    public static void resetAllParameters()
    {
        kizuna = 0;
        Golds = 0;
        Exps = 0;
        Achievement = 0;
        gamePoints = 0;
        nowDayPass = 0;
        dayFortune = 0;
        endStory = 0;
        chinoClick = 0;

        soraWise = 0;
        starWise = 0;
        lunaWise = 0;
        fixedKizuna = 0;
        heartWarm = 0;
        BSora = 0;
        GLuna = 0;
        BStar = 0;
        knowledgeofTown = 0;
        knowledgePuzzle = 0;
        communiSkill = 0;
        jobSkillSolar = 0;
        jobSkillLuna = 0;
        jobSkillStar = 0;
        jobSkillWorld = 0;
        jobSkillCupSet = 0;
        jobSkillCofe = 0;

        ChinoFix = 0;
        ChinoTmp = 0;
        ChiyaFix = 0;
        ChiyaTmp = 0;
        LisaFix = 0;
        LisaTmp = 0;
        SyaroFix = 0;
        SyaroTmp = 0;

        QuestChino = 0;
        QuestChiya = 0;
        QuestLisa = 0;
        QuestSyaro = 0;
        QuestWitch = 0;
        ChinoQuestLevel = 0;
        ChiyaQuestLevel = 0;
        LisaQuestLevel = 0;
        SyaroQuestLevel = 0;
        WitchQuestLevel = 0;

        havePocky = false;
        IsDms = false;
        dmsOpen = false;
        IsWakeup = false;
        wakeUpOpen = false;
        isHeavenGarden = false;
        minigameDefent = false;

        nextInvite = -1;
        myrandomNPC = -1;
        valueIn = 0;
        valueIn2 = 0;
        valueIn3 = 0;
        valueIn4 = 0;
        valueIn5 = 0;
        valueSt = string.Empty;
        backIchi = new Vector3(0f, 0f, 0f);
        nowMapName = string.Empty;
        PuzzleChk = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };

        // The day starts with full hearts and no sun, moon or star.
        sora = 0;
        luna = 0;
        star = 0;
        heart = getMaxHeart();

        memo.resetWardrobe();
    }

    // memo's item classes keep their state in public fields.
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Writes heavengarden.sav: every field of this class (mapName becomes nowMapName),
    /// parameters.home and isClear, memo.wardrobe and memo.furnitureSet.
    /// </summary>
    public static void saveGame(string mapName)
    {
        nowMapName = mapName;
        JsonObject data = new JsonObject();
        // Every public static field here is game state, saved under its own name.
        foreach (FieldInfo field in typeof(PlayerStats).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (field.FieldType == typeof(Vector3))
            {
                Vector3 v = (Vector3)field.GetValue(null);
                data[field.Name] = new JsonArray(v.x, v.y, v.z);
            }
            else
            {
                data[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(null), field.FieldType, options);
            }
        }
        data["home"] = parameters.home;
        data["isClear"] = parameters.isClear;
        data["wardrobe"] = JsonSerializer.SerializeToNode(memo.wardrobe, options);
        data["furnitureSet"] = JsonSerializer.SerializeToNode(memo.furnitureSet, options);

        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "heavengarden.sav"), data.ToJsonString());
    }

    /// <summary>
    /// Reads heavengarden.sav. Returns false, changing nothing, when the file is missing,
    /// unreadable or lacks a value.
    /// </summary>
    public static bool loadingGame()
    {
        try
        {
            JsonObject data = JsonNode.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "heavengarden.sav"))).AsObject();

            // Everything is read before anything is set, so a broken file leaves the game as it was.
            FieldInfo[] fields = typeof(PlayerStats).GetFields(BindingFlags.Public | BindingFlags.Static);
            object[] values = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                if (!data.ContainsKey(fields[i].Name))
                {
                    return false;
                }
                JsonNode node = data[fields[i].Name];
                if (fields[i].FieldType == typeof(Vector3))
                {
                    JsonArray xyz = node.AsArray();
                    values[i] = new Vector3((float)xyz[0], (float)xyz[1], (float)xyz[2]);
                }
                else
                {
                    values[i] = node.Deserialize(fields[i].FieldType, options);
                    if (values[i] == null && fields[i].FieldType != typeof(string))
                    {
                        return false;
                    }
                }
            }
            int home = (int)data["home"];
            bool isClear = (bool)data["isClear"];
            List<wardrobeItems> wardrobe = data["wardrobe"].Deserialize<List<wardrobeItems>>(options);
            List<furnitureItems> furnitureSet = data["furnitureSet"].Deserialize<List<furnitureItems>>(options);
            if (wardrobe == null || furnitureSet == null)
            {
                return false;
            }

            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].SetValue(null, values[i]);
            }
            parameters.home = home;
            parameters.isClear = isClear;
            memo.wardrobe = wardrobe;
            memo.furnitureSet = furnitureSet;
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
