/*
 * Keeps shared outfit and furniture state in static fields, with the plain item classes that this
 * state holds. The static constructor sets heardec, cloth, skirt and shoes to -1, fills wardrobe
 * with three default items of type 1, 2 and 3, and fills furnitureSet with two entries.
 * resetWardrobe later swaps in a fresh list equal to that default. ChinoChange instead overwrites
 * slots 0 to 2 of the current list in place. wardrobeItems and furnitureItems set every string to
 * empty and Enchantment to -1 in their constructors, so a field an initializer leaves out keeps
 * that value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class memo
{
    /// <summary>
    /// Starts at -1 from the static constructor, as do cloth, skirt and shoes; nothing in this
    /// class changes them afterwards.
    /// </summary>
    public static int heardec;

    public static int cloth;

    public static int skirt;

    public static int shoes;

    /// <summary>
    /// After the static constructor or resetWardrobe, index 0 holds the type 1 item, index 1 type 2
    /// and index 2 type 3.
    /// </summary>
    public static List<wardrobeItems> wardrobe;

    public static List<furnitureItems> furnitureSet;

    /// <summary>
    /// Assigns a new list rather than editing the old one, so a reference to the previous list
    /// taken earlier still sees the old items.
    /// </summary>
    public static void resetWardrobe()
    {
        List<wardrobeItems> newWardrobe = new List<wardrobeItems>();
        // Each slot sets only the fields it uses. The others stay empty from the constructor, and
        // Enchantment is raised from the default -1 to 0.
        wardrobeItems item = new wardrobeItems()
        {
            type = 1,
            btntext = "上着",
            imgs = "ふく4",
            upCloth = "ふく4",
            uparm = "ふく13",
            sitaarm = "ふく16",
            sitaarmMask = "ふく17",
            isWear = true,
            Enchantment = 0
        };
        newWardrobe.Add(item);
        item = new wardrobeItems()
        {
            type = 2,
            btntext = "スカート",
            imgs = "ふく6",
            sitaCloth = "ふく6",
            momo = "ふく8",
            sitamomo = "ふく9",
            isWear = true,
            Enchantment = 0
        };
        newWardrobe.Add(item);
        item = new wardrobeItems()
        {
            type = 3,
            btntext = "靴",
            imgs = "ふく19",
            asi = "ふく19",
            isWear = true,
            Enchantment = 0
        };
        newWardrobe.Add(item);
        wardrobe = newWardrobe;
    }

    /// <summary>
    /// Writes by index, so wardrobe must already hold at least three entries, or the first
    /// assignment throws ArgumentOutOfRangeException.
    /// </summary>
    public static void ChinoChange()
    {
        wardrobeItems item = new wardrobeItems()
        {
            type = 1,
            btntext = "上着",
            imgs = "ヘブゴデdoll衣装03",
            upCloth = "ヘブゴデdoll衣装03",
            uparm = "ヘブゴデdoll腕2-1",
            sitaarm = "ヘブゴデdollひじ00",
            sitaarmMask = "ヘブゴデdollひじ2-1",
            isWear = true,
            Enchantment = 0
        };
        wardrobe[0] = item;
        item = new wardrobeItems()
        {
            type = 2,
            btntext = "スカート",
            imgs = "ヘブゴデdollスカート02",
            sitaCloth = "ヘブゴデdollスカート02",
            momo = string.Empty,
            sitamomo = string.Empty,
            isWear = true,
            Enchantment = 0
        };
        wardrobe[1] = item;
        item = new wardrobeItems()
        {
            type = 3,
            btntext = "靴",
            imgs = "ふく19",
            asi = "ふく19",
            isWear = true,
            Enchantment = 0
        };
        // This shoes item has the same values as the default third slot.
        wardrobe[2] = item;
    }

    /// <summary>
    /// Runs once, before the first access to any static member of memo.
    /// </summary>
    static memo()
    {
        heardec = -1;
        cloth = -1;
        skirt = -1;
        shoes = -1;
        wardrobe = new List<wardrobeItems>()
        {
            new wardrobeItems()
            {
                type = 1,
                btntext = "上着",
                imgs = "ふく4",
                upCloth = "ふく4",
                uparm = "ふく13",
                sitaarm = "ふく16",
                sitaarmMask = "ふく17",
                isWear = true,
                Enchantment = 0
            },
            new wardrobeItems()
            {
                type = 2,
                btntext = "スカート",
                imgs = "ふく6",
                sitaCloth = "ふく6",
                momo = "ふく8",
                sitamomo = "ふく9",
                isWear = true,
                Enchantment = 0
            },
            new wardrobeItems()
            {
                type = 3,
                btntext = "靴",
                imgs = "ふく19",
                asi = "ふく19",
                isWear = true,
                Enchantment = 0
            }
        };
        // Both entries keep empty imgs and btntext and set Enchantment and Remodeling above their
        // -1 and 0 defaults.
        furnitureSet = new List<furnitureItems>()
        {
            new furnitureItems()
            {
                objectname = "furItemsM405",
                Enchantment = 10,
                Remodeling = 3
            },
            new furnitureItems()
            {
                objectname = "furItemsM504",
                Enchantment = 15,
                Remodeling = 1
            }
        };
    }
}

/// <summary>
/// Fields the constructor does not touch (myx, myy, isset, Remodeling, isSelected) start at 0 or
/// false.
/// </summary>
public class furnitureItems
{
    public float myx;

    public float myy;

    public bool isset;

    public int Remodeling;

    public bool isSelected;

    public string imgs;

    public string btntext;

    public string objectname;

    public int Enchantment;

    public furnitureItems()
    {
        this.imgs = string.Empty;
        this.btntext = string.Empty;
        this.objectname = string.Empty;
        this.Enchantment = -1;
    }
}

/// <summary>
/// type starts at -1 and is 1, 2 or 3 in the items memo builds; needWashing and Remodeling start at
/// 0.
/// </summary>
public class wardrobeItems
{
    public int needWashing;

    public bool isWear;

    public int Remodeling;

    public bool isSelected;

    public string imgs;

    public string btntext;

    public int type;

    public string headdec;

    public string upCloth;

    public string uparm;

    public string sitaarm;

    public string sitaarmMask;

    public string sitaCloth;

    public string momo;

    public string sitamomo;

    public string asi;

    public int Enchantment;

    public wardrobeItems()
    {
        this.imgs = string.Empty;
        this.btntext = string.Empty;
        this.type = -1;
        this.headdec = string.Empty;
        this.upCloth = string.Empty;
        this.uparm = string.Empty;
        this.sitaarm = string.Empty;
        this.sitaarmMask = string.Empty;
        this.sitaCloth = string.Empty;
        this.momo = string.Empty;
        this.sitamomo = string.Empty;
        this.asi = string.Empty;
        this.Enchantment = -1;
    }
}

public class doubleItemsClass
{
    public string values1;

    public string values2;

    /// <summary>
    /// Stores both arguments as given, since the empty-string assignments are replaced at once; a
    /// null argument leaves its field null.
    /// </summary>
    public doubleItemsClass(string values1, string values2)
    {
        this.values1 = string.Empty;
        this.values2 = string.Empty;
        this.values1 = values1;
        this.values2 = values2;
    }
}
