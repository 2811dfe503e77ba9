/*
 * Keeps one of three test objects at random and destroys the other two. Random.Range(0, 3) yields
 * 0, 1 or 2, which keep testC, testA or testB in turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class schoolScript : MonoBehaviour
{


    public GameObject testA;
    public GameObject testB;
    public GameObject testC;


    // Use this for initialization
    void Start()
    {
        int pickedTest = Random.Range(0, 3);
        if (pickedTest == 0)
        {
            Destroy(testA);
            Destroy(testB);
        }
        else if (pickedTest == 1)
        {
            Destroy(testC);
            Destroy(testB);
        }
        else
        {
            Destroy(testC);
            Destroy(testA);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
