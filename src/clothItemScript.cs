/*
 * Each frame, shows the maru object while the memo.wardrobe entry at ItemId is selected and hides
 * it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class clothItemScript : MonoBehaviour {
    public GameObject maru;
    public int ItemId = -1;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (ItemId != -1)
        {
            // A failed lookup resets ItemId to -1, which stops later checks.
            try
            {
                if (memo.wardrobe[ItemId].isSelected)
                {
                    maru.SetActive(true);
                }
                else maru.SetActive(false);
            }
            catch { ItemId = -1; }
        }
	}

    public void deleteSelf()
    {
        Destroy(this.gameObject);
    }
}
