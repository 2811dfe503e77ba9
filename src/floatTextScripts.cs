/*
 * Slides a text object across the main camera's view at mid-height, then lifts it and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class floatTextScripts : MonoBehaviour {

    private float xchg;
    private float ychg;
    public Text tty;

    void Start () {
        transform.position = Camera.main.ViewportToWorldPoint(new Vector3(xchg,0.5f,0));

    }
	
	void Update () {
        Vector3 vchg = Camera.main.ViewportToWorldPoint(new Vector3(xchg, 0.5f + ychg, 0));
        vchg.z = 0;
        transform.position = vchg;
        
        // About 20 frames of 0.05 bring x to 1; then ychg grows 0.001 per frame, so the object is
        // destroyed roughly 200 frames later.
        if (xchg < 1)
        {
            xchg += 0.05f;
        }
        else
        {
            ychg += 0.001f;
        }


        if (ychg > 0.2f)
        {
            Destroy(gameObject);
        }
    }

    public void setText(string msg)
    {
        tty.text = msg;
    }
}
