using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Clickable scene object that opens the theater scene with valueIn2 set to 20.
/// </summary>
public class testScript : MonoBehaviour
{
    private MyUIHoverListener uiListener;
    // Start is called before the first frame update
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnMouseDown()
    {
        // Ignores world clicks that land while the pointer is over UI.
        if(uiListener.isUIOverride) {
            return;
        }
        // valueIn2 must be set before LoadScene so the next scene can read it.
        PlayerStats.valueIn2 = 20;
        SceneManager.LoadScene("newTheater");
    }
}
