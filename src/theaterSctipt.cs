/*
 * Moves and fades a character sprite toward stored targets. xxx and yyy hold the goal position and
 * cAction holds the fade direction, and FixedUpdate steps the transform and the SpriteRenderer
 * alpha toward them on each fixed step. The public methods only change those targets or set color,
 * order and sprite directly, so their effects show over later steps. The shake methods start
 * threads that shift the targets and restore them after short sleeps, guarded by isShaking.
 */
using UnityEngine;
using System.Threading;

public class theaterSctipt : MonoBehaviour {

    public float xxx;
    public float yyy;

    private bool isShaking = false;
    //1 alphaUp 2 alphaDown
    private int cAction = 0;
    public float speed = 0.1f;
    public float alphaSpeed = 0.05f;

    void Start()
    {

        // A target of (0,0) is read as unset and replaced with the current position, so the sprite
        // starts at rest.
        if(xxx==0&&yyy==0)
        {
            xxx = gameObject.transform.position.x;
            yyy = gameObject.transform.position.y;
        }


        // Starts fully transparent; alphaUp is needed to show it.
        alphaChange(0);
    }

    void FixedUpdate()
    {
        #region
        //x position changed
        if (gameObject.transform.position.x != xxx)
        {
            // Snaps to the target when within one step: moving from x 0 toward 0.25 at speed 0.1,
            // it goes to 0.1, then 0.2, then lands on 0.25.
            if (Mathf.Abs(gameObject.transform.position.x - xxx) <= speed)
            {
                // Assigning a Vector2 to the position sets z to 0.
                gameObject.transform.position = new Vector2(xxx, gameObject.transform.position.y);
            }
            else if (gameObject.transform.position.x > xxx)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x - speed, gameObject.transform.position.y);
            }
            else
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x + speed, gameObject.transform.position.y);
            }
        }

        //y position changed
        if (gameObject.transform.position.y != yyy)
        {
            if (Mathf.Abs(gameObject.transform.position.y - yyy) <= speed)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x, yyy);
            }
            else if (gameObject.transform.position.y > yyy)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - speed);
            }
            else
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + speed);
            }
        }

        if (cAction != 0)
        {
            if (cAction == 1)
            {
                if (gameObject.GetComponent<SpriteRenderer>().color.a < 1)
                {
                    alphaChange(gameObject.GetComponent<SpriteRenderer>().color.a + alphaSpeed);
                }
                else
                {
                    // The fade ends once alpha reaches 1; alphaChange clamps, so 0.97 plus 0.05
                    // gives exactly 1 and the next step stops the fade.
                    cAction = 0;
                }
            }

            if (cAction == 2)
            {
                if (gameObject.GetComponent<SpriteRenderer>().color.a > 0)
                {
                    alphaChange(gameObject.GetComponent<SpriteRenderer>().color.a - alphaSpeed);
                }
                else
                {
                    cAction = 0;
                }
            }
        } 
        #endregion
    }

    //sprite change
    public void setSprite(Sprite sp)
    {
        this.GetComponent<SpriteRenderer>().sprite = sp;
    }

    //alpha changed
    public void alphaChange(float alphaValue)
    {
        Color tempColor = gameObject.GetComponent<SpriteRenderer>().color;
        if(alphaValue > 1)
        {
            alphaValue = 1;
        }
        if (alphaValue < 0)
        {
            alphaValue = 0;
        }
        tempColor.a = alphaValue;
        gameObject.GetComponent<SpriteRenderer>().color = tempColor;
    }

    //become gray
    public void setgray()
    {
        Color gray = Color.gray;
        // Keeps the current alpha so a tint change does not interrupt a running fade.
        gray.a = gameObject.GetComponent<SpriteRenderer>().color.a;
        gameObject.GetComponent<SpriteRenderer>().color = gray;
    }

    //become white
    public void setWhite()
    {
        Color white = Color.white;
        white.a = gameObject.GetComponent<SpriteRenderer>().color.a;
        gameObject.GetComponent<SpriteRenderer>().color = white;
    }

    //layer order
    public void setOrder(int layerNumber)
    {
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = layerNumber;
    }

    //left-right shaking
    public void shakingLR()
    {
        // A shake requested while another is running is dropped.
        if (isShaking)
        {
            return;
        }
        isShaking = true;
        new Thread(() =>
        {
            // The net offset is zero (+10, -20, +20, -10) over about 600 ms. The sprite chases
            // each target at speed per fixed step, so if five steps fall within 100 ms it moves
            // only 0.5 units before the target turns.
            xxx += 10;
            Thread.Sleep(100);
            xxx -= 20;
            Thread.Sleep(200);
            xxx += 20;
            Thread.Sleep(200);
            xxx -= 10;
            Thread.Sleep(100);
            isShaking = false;
            return;
        }).Start();
    }

    //up-down shaking
    public void shakingUpDown()
    {
        if (isShaking)
        {
            return;
        }
        isShaking = true;
        new Thread(() =>
        {
            // Dips the y target by 10 and restores it twice, 100 ms apart, ending where it began.
            yyy -= 10;
            Thread.Sleep(100);
            yyy += 10;
            Thread.Sleep(100);
            yyy -= 10;
            Thread.Sleep(100);
            yyy += 10;
            Thread.Sleep(100);
            isShaking = false;
            return;
        }).Start();
    }

    //move
    public void moveToLeft()
    {
        // Shifts only the target; FixedUpdate glides there in 20 steps at speed 0.1.
        xxx -= 2;
    }

    //move
    public void moveToRight()
    {
        xxx += 2;
    }

    //alphaup
    public void alphaUp()
    {
        // Replaces any fade in progress, since cAction holds only one direction.
        cAction = 1;
    }

    //alphadown
    public void alphaDown()
    {
        cAction = 2;
    }

    //into from left
    public void intoFromLeft()
    {
        // Jumps 3 units left of the target so FixedUpdate slides it in, taking 30 steps at speed
        // 0.1.
        gameObject.transform.position = new Vector2(xxx - 3.0f, yyy);
    }

    //into from right
    public void intoFromRight()
    {
        gameObject.transform.position = new Vector2(xxx + 3.0f, yyy);
    }

    //change sprite
    public void setEmotion(Sprite emotion)
    {
        // Has the same effect as setSprite.
        gameObject.GetComponent<SpriteRenderer>().sprite = emotion;
    }

}
