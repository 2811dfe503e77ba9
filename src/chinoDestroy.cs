using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this object only in home 4 when DestroyOnNotFour is set, and only outside home 4 when it
/// is not.
/// </summary>
public class chinoDestroy : MonoBehaviour {

    public bool DestroyOnNotFour;

	// Use this for initialization
	void Start () {

        if (parameters.home == 4 && DestroyOnNotFour == false)
        {
            Destroy(this.gameObject);
        }
        else if (parameters.home != 4 && DestroyOnNotFour == true)
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

}
