/*
 * Lets the player cycle through five homes, 0 to 4, showing each one's art, colours, name and
 * effect text, and then saves the choice. Lpoint and Rpoint move position with wraparound and
 * start a half-second timer, after which Update redraws through setScreen. selectionConfirm stores
 * position in parameters.home, resets and saves. Three seconds later Update copies the home into
 * PlayerStats.valueIn2 and loads newTheater. Home 4 appears locked unless parameters.isClear is
 * set, in which case the screen opens on it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class hScript : MonoBehaviour
{
    public GameObject changeMask;
    public SpriteRenderer mimamori;
    public SpriteRenderer usaMask;
    public GameObject chkPoint;
    public GameObject witchButton;
    public GameObject witchButtonLight;
    public GameObject confirmPlane;
    public GameObject imageMask;

    public Sprite chino_father;
    public Sprite rize_father;
    public Sprite chiya_grandmom;
    public Sprite syaro_self;
    public Sprite chino_mom;

    public GameObject rabbitHouse;
    public GameObject rizeIe;
    public GameObject amausa;
    public GameObject syaroIe;

    public Text houseName;
    public Text effectExplantion;
    public Text effectExplantion2;



    /// <summary>
    /// Home currently shown, 0 to 4; it is also the value written to parameters.home on
    /// confirmation.
    /// </summary>
    int position = 0;
    /// <summary>
    /// Deadline for the scene change after confirming. While it is non-zero, Lpoint and Rpoint do
    /// nothing.
    /// </summary>
    float confirmTime;
    /// <summary>
    /// Deadline for the delayed redraw after a move; 0 means no redraw is pending.
    /// </summary>
    float changeTime = 0;

    private void Start()
    {
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0) Camera.main.orthographicSize += 0.5f;

        if (parameters.isClear)
        {
            position = 4;
        }

        setScreen();
    }

    // Update is called once per frame
    void Update()
    {
        // After the confirm delay, home 0 to 4 is copied into valueIn2 unchanged and any other
        // value becomes 0. Home 4 also calls memo.ChinoChange first.
        if (confirmTime < Time.time && confirmTime != 0f)
        {
            confirmTime = 0f;
            switch (parameters.home)
            {
                case 0:
                    PlayerStats.valueIn2 = 0;
                    break;
                case 1:
                    PlayerStats.valueIn2 = 1;
                    break;
                case 2:
                    PlayerStats.valueIn2 = 2;
                    break;
                case 3:
                    PlayerStats.valueIn2 = 3;
                    break;
                case 4:
                    PlayerStats.valueIn2 = 4;
                    memo.ChinoChange();
                    break;
                default:
                    PlayerStats.valueIn2 = 0;
                    break;
            }

            SceneManager.LoadScene("newTheater");
            return;
        }

        if (changeTime < Time.time && changeTime != 0)
        {
            changeTime = 0;
            setScreen();
        }
    }

    public void selectionConfirm()
    {
        GetComponent<AudioSource>().Play();
        floatMsgCreator("セーブ中...");
        // Order matters here: home is set first, then all parameters are reset, then saveGame runs
        // with room1Scene.
        parameters.home = position;
        PlayerStats.resetAllParameters();
        PlayerStats.saveGame("room1Scene");
        confirmTime = Time.time + 3f;
        imageMask.SetActive(true);
    }

    public void selection()
    {

        effectExplantion.text = string.Empty;
        switch (position)
        {
            case 0:
                effectExplantion.text = "レベルアップした時により多く月の効果が増える\n新しいエンチャントをつける時リモデルレベルが2\n最大ハート上昇";
                break;
            case 1:
                effectExplantion.text = "レベルアップした時により多く星の効果が増える\n生活費が必要ない\nミニゲームにボーナスが付く";
                break;
            case 2:
                effectExplantion.text = "レベルアップした時により多く太陽の効果が増える\nエンチャントにハートが満タンにする必要がない\nエンチャントにスキルポイントが10のみ";
                break;
            case 3:
                effectExplantion.text = "一日終了時に学力ポイント300を入手\n日常コストが不足時にペナルティが付かない。";
                break;
            case 4:
                // Home 4's effect text stays empty until the game is cleared; effectExplantion2
                // copies whatever was set.
                if (!parameters.isClear) break;
                effectExplantion.text = "効果：夢幻回廊" ;
                break;
            default:
                break;

        }
        effectExplantion2.text = effectExplantion.text;
    }

    public void Lpoint()
    {
        if (confirmTime != 0) return;
        GetComponent<AudioSource>().Play();
        // Wraps below 0 to 4, so pressing left on home 0 shows home 4.
        int final = 4;
        position--;
        if (position < 0) position = final;
        changeTime = Time.time + 0.5f;
        // Turning the mask off and then on re-enables it even when it was already active, so its
        // enable-time behaviour runs again on each press. The redraw waits 0.5 s behind it.
        changeMask.SetActive(false);
        changeMask.SetActive(true);
    }

    public void Rpoint()
    {
        if (confirmTime != 0) return;
        GetComponent<AudioSource>().Play();
        int final = 4;
        position++;
        // Wraps past 4 back to 0.
        if (position > final) position = 0;
        changeTime = Time.time + 0.5f;
        changeMask.SetActive(false);
        changeMask.SetActive(true);
    }

    private void setScreen()
    {
        // All four houses are hidden and the witch button and mimamori tint are restored first, so
        // each case only turns on what it needs.
        rabbitHouse.SetActive(false);
        rizeIe.SetActive(false);
        amausa.SetActive(false);
        syaroIe.SetActive(false);
        witchButton.SetActive(true);
        witchButtonLight.SetActive(true);
        mimamori.color = new Color(1f, 1f, 1f);
        selection();
        switch (position)
        {
            case 0:
                mimamori.sprite = chino_father;
                rabbitHouse.SetActive(true);
                // Colours are written as 0 to 255 channel values divided by 255.
                usaMask.color = new Color(17f / 255f, 127f / 255f, 186f / 255f);
                Camera.main.backgroundColor = new Color(52f / 255f, 201f / 255f, 207f / 255f);
                houseName.text = "静かなカフェ";
                break;
            case 1:
                mimamori.sprite = rize_father;
                rizeIe.SetActive(true);
                usaMask.color = new Color(127f / 255f, 43f / 255f, 166f / 255f);
                Camera.main.backgroundColor = new Color(148f / 255f, 119f / 255f, 169f / 255f);
                houseName.text = "豪華な家";
                break;
            case 2:
                mimamori.sprite = chiya_grandmom;
                amausa.SetActive(true);
                usaMask.color = new Color(20f / 255f, 100f / 255f, 40f / 255f);
                Camera.main.backgroundColor = new Color(75f / 255f, 157f / 255f, 125f / 255f);
                houseName.text = "和風喫茶店";
                break;
            case 3:
                mimamori.sprite = syaro_self;
                syaroIe.SetActive(true);
                usaMask.color = new Color(180f / 255f, 80f / 255f, 40f / 255f);
                Camera.main.backgroundColor = new Color(225f / 255f, 228f / 255f, 127f / 255f);
                houseName.text = "貧相な家";
                break;
            case 4:
                mimamori.sprite = chino_mom;
                // Once cleared, home 4 reuses rabbitHouse with pink colours. Before that it shows
                // no house, a black silhouette, a grey background, no witch button and ????? as
                // its name.
                if (parameters.isClear)
                {
                    rabbitHouse.SetActive(true);
                    usaMask.color = new Color(227f / 255f, 140f / 255f, 215f / 255f);
                    Camera.main.backgroundColor = new Color(234f / 255f, 209f / 255f, 233f / 255f);
                    houseName.text = "しあわせなカフェ";
                }
                else
                {
                    usaMask.color = new Color(1f, 1f, 1f);
                    Camera.main.backgroundColor = new Color(0.7f, 0.7f, 0.7f);
                    mimamori.color = new Color(0f, 0f, 0f);
                    witchButton.SetActive(false);
                    witchButtonLight.SetActive(false);
                    houseName.text = "?????";
                }
                break;
            default:
                // An out-of-range position is reset to 0 without drawing it; the next redraw shows
                // home 0.
                position = 0;
                break;
        }
    }

    private void floatMsgCreator(string msg)
    {
        try
        {
            // Same swallowed-error floating message as on the other screens: the text is set on
            // the prefab and a copy is spawned at the origin.
            GameObject obj = Resources.Load<GameObject>("object/floatText");
            obj.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(obj, new Vector3(0, 0, 0), new Quaternion());
        }
        catch
        {

        }
    }

}
