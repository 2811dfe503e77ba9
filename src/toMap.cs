/*
 * Handles clicks on the exit object: it checks worn clothing, sets washing due days, saves, and
 * after a two-second delay loads the next scene. Start shows a float message for a pending invite.
 * OnMouseDown ignores clicks over the UI and refuses to leave while a worn enchanted item still
 * needs washing; otherwise it starts the delay. Update then picks the scene from
 * PlayerStats.nextInvite. It loads Q12Camp or Q13Matsuri when chkCanGo succeeds and Map otherwise,
 * clearing the invite in each branch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class toMap : MonoBehaviour {
    private MyUIHoverListener uiListener;
    public GameObject mask;
    private float changeDelay = 0f;
    private bool canGo = true;
    // Use this for initialization
    void Start () {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        if (PlayerStats.nextInvite == 0)
        {
            floatMsgCreator("合宿準備完了..");
        }
        if (PlayerStats.nextInvite == 1)
        {
            floatMsgCreator("お祭り準備完了..");
        }
    }
	
	// Update is called once per frame
	void Update () {
        // changeDelay doubles as a flag: 0 means no pending departure; otherwise it holds the
        // Time.time at which to leave.
        if (changeDelay != 0f)
        {
            if (changeDelay < Time.time)
            {
                // Reset first so the scene load runs only once.
                changeDelay = 0f;
                if (PlayerStats.nextInvite == 0)
                {
                    if (chkCanGo())
                    {
                        PlayerStats.nextInvite = -1;
                        PlayerStats.valueIn = 4;
                        PlayerStats.nowDayPass += 4;
                        if(PlayerStats.QuestLisa == 6)
                        {
                            PlayerStats.LisaQuestLevel = 1000;
                        }
                        PlayerStats.saveGame("Q12Camp");
                        SceneManager.LoadScene("Q12Camp");
                    }
                    else
                    {
                        PlayerStats.nextInvite = -1;
                        PlayerStats.saveGame("Map");
                        SceneManager.LoadScene("Map");
                    }
                }
                else if (PlayerStats.nextInvite == 1)
                {
                    if (chkCanGo())
                    {
                        PlayerStats.nextInvite = -1;
                        PlayerStats.nowDayPass += 4;
                        PlayerStats.saveGame("Q13Matsuri");
                        SceneManager.LoadScene("Q13Matsuri");
                    }
                    else
                    {
                        PlayerStats.nextInvite = -1;
                        PlayerStats.saveGame("Map");
                        SceneManager.LoadScene("Map");
                    }
                }
                else
                {
                    PlayerStats.nextInvite = -1;
                    PlayerStats.saveGame("Map");
                    SceneManager.LoadScene("Map");
                }
            }
        }
	}
    public void OnMouseDown()
    {
        if (uiListener.isUIOverride) return;
        GetComponent<AudioSource>().Play();
        canGo = true;
        foreach (wardrobeItems i in memo.wardrobe)
        {
            // An item blocks leaving only if it is worn, has Enchantment other than 0, and its
            // needWashing day is still after nowDayPass.
            if (i.isWear && i.needWashing > PlayerStats.nowDayPass && i.Enchantment != 0)
            {
                canGo = false;
                break;
            }
        }
        if (canGo == false)
        {
            floatMsgCreator("洗濯が必要の服がある");
        }
        else
        {
            // The base wait is 7 days, or 12 or 15 for fortunes 11 and 16, minus the furniture
            // enchantment sum for 16; for example, fortune 11 with a sum of 3 gives 9. Results
            // below 1 become 0.
            int addDay = 7;
            if (PlayerStats.dayFortune == 11)
            {
                addDay = 12;
            }
            if (PlayerStats.dayFortune == 16)
            {
                addDay = 15;
            }
            addDay -= PlayerStats.getFurEnchantmentSum(16);
            if (addDay < 1)
            {
                addDay = 0;
            }
            foreach (wardrobeItems item in memo.wardrobe)
            {
                if (item.isWear && item.Enchantment != 0)
                {
                    item.needWashing = PlayerStats.nowDayPass + addDay;
                }
            }
            floatMsgCreator("セーブ中...");
            changeDelay = Time.time + 2f;
            mask.SetActive(true);
        }
    }
    public bool chkCanGo()
    {
        // Each friend's Fix plus Tmp must reach 5, and Chino is skipped when home is 4; all checks
        // pass before any value is changed.
        if (5 > PlayerStats.ChiyaFix + PlayerStats.ChiyaTmp)
            return false;
        if (5 > PlayerStats.SyaroFix + PlayerStats.SyaroTmp)
            return false;
        if (5 > PlayerStats.LisaFix + PlayerStats.LisaTmp)
            return false;
        if (5 > PlayerStats.ChinoFix + PlayerStats.ChinoTmp && parameters.home != 4)
            return false;
        // Only the shortfall of Fix below 5 is taken from Tmp; for example, Fix 2 with Tmp 4
        // leaves Tmp 1, and Fix 6 takes nothing.
        PlayerStats.ChiyaTmp -= 5 - PlayerStats.ChiyaFix > 0 ? 5 - PlayerStats.ChiyaFix : 0;
        PlayerStats.SyaroTmp -= 5 - PlayerStats.SyaroFix > 0 ? 5 - PlayerStats.SyaroFix : 0;
        PlayerStats.LisaTmp -= 5 - PlayerStats.LisaFix > 0 ? 5 - PlayerStats.LisaFix : 0;
        if(parameters.home != 4)
        {
            PlayerStats.ChinoTmp -= 5 - PlayerStats.ChinoFix > 0 ? 5 - PlayerStats.ChinoFix : 0;
        }
        return true;
    }
    void floatMsgCreator(string msg)
    {
        try
        {
            // The text is set on the loaded prefab asset itself before it is instantiated; any
            // failure is swallowed, so the message is simply skipped.
            GameObject floatText = Resources.Load<GameObject>("object/floatText");
            floatText.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatText, new Vector3(0f, 0f, 0f), new Quaternion());
        }
        catch { }
    }
}
