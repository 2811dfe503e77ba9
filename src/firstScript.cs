using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Splash screen that goes to openScene after three seconds.
/// </summary>
public class firstScript : MonoBehaviour
{
    public GameObject chkPoint;
    float delaytime;
    // Start is called before the first frame update
    void Start()
    {
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).x > 1) Camera.main.orthographicSize += 1f;

        delaytime = Time.time + 3f;
    }

    // Update is called once per frame
    void Update()
    {
        // Resetting to zero stops LoadScene from being called again before the scene switches.
        if(Time.time>delaytime && delaytime != 0)
        {
            delaytime = 0;
            SceneManager.LoadScene("openScene");
        }
    }
}
