/*
 * Builds one button per memo.furnitureSet entry and handles clicks that select, place or remove
 * furniture in the scene. Start creates the buttons with their list index as ItemId, so each
 * furItems marker tracks the same entry, and OnEnable clears every selection. The first click on
 * an entry selects only that entry. A second click on the selected entry toggles isset: it either
 * instantiates the prefab at Cocoa's position or rebuilds all placed furniture through
 * itemsResetting. After a click, the tty label is rewritten with the entry's placement, remodel
 * level and enchantment text.
 */
using UnityEngine;
using UnityEngine.UI;

public class furScript : MonoBehaviour {
    public GameObject Cocoa;
    public GameObject pref;
    public Text tty;
    void Start () {
        int counts = 0;
        foreach(furnitureItems item in memo.furnitureSet)
        {
            addItems(item, counts);
            counts++;
        }
    }

    // Update is called once per frame
    void Update () {
      
	}

    /// <summary>
    /// Clears selections each time the object is enabled, so the first click after reopening
    /// selects rather than places.
    /// </summary>
    void OnEnable()
    {
       foreach(furnitureItems a in memo.furnitureSet)
        {
            a.isSelected = false;
        }
    }
    void itemsResetting()
    {
        // Removal works by destroying every object tagged furniture and re-instantiating each
        // entry still marked isset at its stored myx.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("furniture");
        foreach (GameObject i in objs)
        {
            Destroy(i);
        }
        foreach (furnitureItems i in memo.furnitureSet)
        {
            if (i.isset)
            {
                try
                {
                    GameObject item = Resources.Load<GameObject>("object/furniture/" + i.objectname);
                    Instantiate(item, new Vector3(i.myx, 0, 0), new Quaternion(0f, 0f, 0f, 0f));
                }
                catch { }
            }
        }
    }
    public void addItems(furnitureItems item, int counts){
        try

        {
            GameObject furniturePrefab = Resources.Load<GameObject>("object/furniture/" + item.objectname);
            GameObject myButton = Instantiate(pref, transform);
            myButton.GetComponent<furItems>().ItemId = counts;
            myButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                try
                {
                    GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
                }
                catch { }
                if (item.isSelected)
                {
                    if (!item.isset)
                    {
                        item.isset = true;
                        // Stores the x position so itemsResetting and later room loads can
                        // recreate the piece where it was dropped.
                        item.myx = Cocoa.transform.position.x;
                        Instantiate(furniturePrefab, Cocoa.transform.position, new Quaternion(0f, 0f, 0f, 0f));
                    }
                    else
                    {
                        item.isset = false;
                        itemsResetting();
                    }
                }
                else
                {
                    foreach (furnitureItems a in memo.furnitureSet)
                    {
                        a.isSelected = false;
                    }
                    item.isSelected = true;
                }
                tty.gameObject.SetActive(true);
                if (item.isset)
                {
                    tty.text = "[設置中]\n";
                }
                else { tty.text = string.Empty; }
                tty.text += "リモデルレベル : " + item.Remodeling + "\n";
                // The range check keeps negative or too-large Enchantment values from indexing the
                // description table.
                if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
                {
                    tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
                }
            });
            myButton.GetComponentInChildren<Text>().text = "家具\n" + counts;
            myButton.GetComponent<Image>().sprite = furniturePrefab.GetComponent<SpriteRenderer>().sprite;
        }
        catch { }
    }
}
