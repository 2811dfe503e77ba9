/*
 * Turns a UI item into a toggle for the one shared PlayerStats.nextInvite slot: a click stores
 * this item's inviteId there or clears it to -1, and each frame maru is shown only while the slot
 * holds this id.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class inviteAct : MonoBehaviour,IPointerClickHandler {
    public GameObject maru;
    public int inviteId;
    public bool isLocked;
    void Start () {

    }
	
    void Update () {
        if(PlayerStats.nextInvite == inviteId)
        {
            maru.SetActive(true);
        }
        else
        {
            maru.SetActive(false);
        }
	}
    void OnEnable()
    {
        // Normalized time 1 jumps to the animation's end on enable; a click replays it from 0.
        GetComponent<Animator>().Play("shopItemOnbuy", 0, 1);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A locked item only shows a message, without sound or slot change.
        if (isLocked)
        {
            floatMsgCreator("ここは使えません");
            return;
        }
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {
            
        }
        
        if (PlayerStats.nextInvite == inviteId)
        {
            floatMsgCreator("取り消しました");
            PlayerStats.nextInvite = -1;
        }
        else
        {
            floatMsgCreator("予定が入りました");
            PlayerStats.nextInvite = inviteId;
        }

        GetComponent<Animator>().Play("shopItemOnbuy", 0, 0);
    }

    /// <summary>
    /// Any failure, such as a missing prefab, is swallowed and no message appears.
    /// </summary>
    private void floatMsgCreator(string msg)
    {
        try
        {
            GameObject floatingTextPref = Resources.Load<GameObject>("object/floatText");
            floatingTextPref.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatingTextPref, new Vector3(0, 0, 0), default(Quaternion));
        }
        catch
        {
        }
    }
}
