/*
 * Runs a shop entry that, when clicked, plays a sound, passes shopId to PlayerStats.shopScript and
 * replays its purchase animation from the start. OnEnable jumps that animation to its end, so a
 * reopened shop shows the final frame.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class ShopAct : MonoBehaviour, IPointerClickHandler
{

    public int shopId = -1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {

        this.GetComponent<Animator>().Play("shopItemOnbuy", 0, 1f);

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

        }
        catch
        {


        }

        PlayerStats.shopScript(shopId);

        this.GetComponent<Animator>().Play("shopItemOnbuy", 0, 0f);
    }
}
