/*
 * Reveals a message one character at a time in a Text label and shows endPoint once the whole text
 * is out, while storyContent and storyAction only hold data. setMyText loads a new message and
 * restarts the reveal. FixedUpdate adds a character when nextText allows, then a separate thread
 * sets nextText again after 40 ms. isFinish lets a caller jump to the full text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Threading;

public class storyContent {
	public int isA = 0;
	public string myContent = string.Empty;
    public string ImageA = string.Empty;
    public string ImageB = string.Empty;
    public storyContent(int isA, string myContent, string ImageA = "", string ImageB = ""){
		this.isA = isA;
		this.myContent = myContent;
        this.ImageA = ImageA;
        this.ImageB = ImageB;
	}
}
public class storyAction
{
    /// <summary>
    /// -1 marks a field that the chosen constructor did not set.
    /// </summary>
    public int alphaAction = -1;
    public int actionMode = -1;
    public storyAction() { }
    public storyAction(int alphaAction, int actionMode){
        this.alphaAction = alphaAction;
        this.actionMode = actionMode;
    }
    public storyAction(int actionMode)
    {
        this.actionMode = actionMode;
    }
}
public class testScript2 : MonoBehaviour {
    public GameObject endPoint;
    public Text tty;
    private int index = 0;
    private char[] textChar = new char[0];
    private bool nextText = true;

    // Use this for initialization
    void Start () {
        tty.text = string.Empty;
        endPoint.SetActive(false);
    }
	
	void FixedUpdate () {
        try
        {
            if (index < textChar.Length && nextText)
            {
                tty.text += textChar[index];
                index++;
                if (index == textChar.Length)
                {
                    endPoint.SetActive(true);
                }
                // nextText gates the reveal, so a character is added only after each 40 ms wait,
                // whatever the FixedUpdate rate.
                nextText = false;
                new Thread(new ThreadStart(() =>
                {
                    Thread.Sleep(40);
                    nextText = true;
                    return;
                })).Start();
            }
        }
        catch { }
	}
    public void setMyText(string msg){
        tty.text = string.Empty;
        index = 0;
        textChar = msg.ToCharArray();
        endPoint.SetActive(false);
    }

    //return true if the whole text was already shown.
    public bool isFinish()
    {
        if (index < textChar.Length)
        {
            index = textChar.Length;
            nextText = true;
            tty.text = new string(textChar);
            endPoint.SetActive(true);
            return false;
        }
        else return true;
    }
}
