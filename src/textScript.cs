/*
 * Drives a dialogue box. setMyText queues a string that FixedUpdate reveals one character per step
 * into the child Text, while the box Image's alpha eases toward alphaValues by 0.02 per step.
 */
using UnityEngine;
using UnityEngine.UI;

public class textScript : MonoBehaviour {

    //now msg
    private char[] textChar;
    private Text tty;
    private int index;
    public float alphaValues = 1;

    void Start()
    {
        tty = gameObject.GetComponentInChildren<Text>();
        tty.text = string.Empty;
    }

    void FixedUpdate()
    {
        //msg narrow
        try
        {
            // Before the first setMyText, textChar is null; the empty catch swallows that
            // exception so the fade below still runs.
            if (index < textChar.Length)
            {
                tty.text += textChar[index];
                index++;
            }
        }
        catch { }

        //msgbox alpa
        if (gameObject.GetComponent<Image>().color.a>alphaValues)
        {
            // Max and Min stop the 0.02 step at the target, so an alpha of 0.99 moving toward 1
            // lands on 1, not 1.01.
            alphaChange(Mathf.Max(gameObject.GetComponent<Image>().color.a-0.02f, alphaValues));
        }
        else if (gameObject.GetComponent<Image>().color.a < alphaValues)
        {
            alphaChange(Mathf.Min(gameObject.GetComponent<Image>().color.a + 0.02f, alphaValues));
        }
    }

    //alpha changed
    private void alphaChange(float alphaValue)
    {
        Color tempColor = gameObject.GetComponent<Image>().color;
        if (alphaValue > 1)
        {
            alphaValue = 1;
        }
        if (alphaValue < 0)
        {
            alphaValue = 0;
        }
        tempColor.a = alphaValue;
        gameObject.GetComponent<Image>().color = tempColor;
    }

    //msg change
    public void setMyText(string msg)
    {
        tty.text = string.Empty;
        index = 0;
        textChar = msg.ToCharArray();
    }
}
