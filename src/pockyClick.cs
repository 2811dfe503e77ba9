/*
 * Tosses one clickable item up in a spinning arc, over and over. Each throw shows one of four
 * sprites chosen by pointType. A touch within 1 unit reports that type to the scene's
 * pockygameScript once per throw and spawns a heart or a break effect depending on the answer.
 * Throws stop at the first reset after 27 s.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pockyClick : MonoBehaviour
{
    public GameObject prefHeart;
    public GameObject prefBreak;
    public Sprite chinos;
    public Sprite chiyas;
    public Sprite lisas;
    public Sprite syaros;

    bool isClick;
    /// <summary>
    /// Bag of upcoming types, three of each from 0 to 3, drawn without replacement; once it is
    /// empty, types are picked uniformly.
    /// </summary>
    List<int> pockyList=new List<int>
    {
        1,1,1,
        2,2,2,
        3,3,3,
        0,0,0
    };
    float yChange = 0.5f;
    float yReduce = 0.004f;
    float endtime;
    int mission;
    int pointType = 1;
    public Image tagimg;
    
    void Start()
    {
        // Range(8, 12) yields 8 to 11, so the launch speed is 0.40 to 0.55 per frame; starting at
        // 0.5 and losing 0.004 each frame, the item rises for 125 frames.
        yChange = 0.05f * UnityEngine.Random.Range(8, 12);
        endtime = Time.time + 27;
        
        pointType = UnityEngine.Random.Range(0, 4);
        setImg();
    }

    // Update is called once per frame
    void Update()
    {
        touchCheck();

        if (mission == 0)
        {
            transform.Rotate(new Vector3(0f, 0f, 2));
            transform.position += new Vector3(0f, yChange, 0);
            yChange -= yReduce;
            // The reset happens below -25 and restarts the item at -20, clearing isClick so the
            // new throw can be hit.
            if (transform.position.y < -25f)
            {

                isClick = false;
                yChange = 0.05f * UnityEngine.Random.Range(8, 12);
                if (pockyList.Count < 1){
                    pointType = UnityEngine.Random.Range(0, 4);
                }
                else { 
                    int drawIndex = UnityEngine.Random.Range(0, pockyList.Count);
                    pointType = pockyList[drawIndex];
                    pockyList.RemoveAt(drawIndex);
                }
                setImg();
                transform.position = new Vector3(transform.position.x, -20f, transform.position.z);
                if (endtime < Time.time){
                    mission++;
                }

            }
        }
    }
    void setImg()
    {
        if (pointType == 0)
        {
            tagimg.sprite = chinos;
        }
        else if (pointType == 1)
        {
            tagimg.sprite = chiyas;
        }
        else if (pointType == 2)
        {
            tagimg.sprite = lisas;
        }
        else
        {
            tagimg.sprite = syaros;
        }
    }
	void touchCheck()
    {
        if (isClick) return;
        //画面がタッチされた時
        if (Input.touchCount > 0)
        {
            // Uses only the most recent touch, converted to world space; the Vector2 conversion
            // drops z.
            Vector2 tapWalPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(Input.touchCount - 1).position);
            Vector2 thisWalPos = transform.position;
            thisWalPos -= tapWalPos;
            if (thisWalPos.magnitude < 1f)
            {
                isClick = true;
                try
                {
                    if (GameObject.Find("scriptmanager").GetComponent<pockygameScript>().setKizuna(pointType))
                    { Instantiate(prefHeart, transform.position, new Quaternion(0f, 0f, 0f, 0f)); }
                    else { Instantiate(prefBreak, transform.position, new Quaternion(0f, 0f, 0f, 0f)); }
                    
                }catch{ }

            }
        }
    }
}
