/*
 * Tracks the remaining uses of a clickable skill card. Update shows the count, or "---" with a
 * fixed half-alpha tint once it reaches zero. A click raises isClick only while uses remain, and
 * another script reads and resets the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class isCakeScript : MonoBehaviour, IPointerClickHandler
{
    public bool isClick;
    public bool changeToChino;

    public int numbers;
    public Text tty;

    // Start is called before the first frame update
    void Start()
    {
        if (changeToChino && parameters.home == 4)
        {
            try { GetComponent<Image>().sprite = Resources.Load<Sprite>("image/icons/ヘブゴデタロット14"); } catch { }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (numbers > 0)
        {
            tty.text = numbers.ToString();
        }
        else
        {
            GetComponent<Image>().color = new Color(99, 99, 99, 0.5f);
            tty.text = "---";
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks at zero still play the sound.
        if (numbers > 0)
        {
            isClick = true;
        }
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {
        }
    }
}
