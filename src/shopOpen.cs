/*
 * Opens the shop by activating shopPlane when the object is clicked, unless the Canvas listener's
 * isUIOverride flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopOpen : MonoBehaviour
{
    MyUIHoverListener uiListener;
    public GameObject shopPlane;

    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnMouseDown()
    {
        if(uiListener.isUIOverride)
        {
            return;
        }
        shopPlane.SetActive(true);
    }
}
