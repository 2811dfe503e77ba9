using UnityEngine;

public class furAction : MonoBehaviour {
    public float VectorY = 0f;
	// Use this for initialization
	void Start () {
        // Snaps only the vertical position to VectorY and keeps the x and z set where the object
        // was spawned.
        Vector3 position = this.transform.position;
        position.y = VectorY;
        this.transform.position = position;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
