/*
 * Shows one message at a time in a lower-centre box. addMessage replaces the current text; a
 * message needing Space freezes look and movement until Space dismisses it, while others start a
 * timer that hides them after fadetime seconds. messageCount lets a timer tell whether a newer
 * message has replaced its own.
 */
using UnityEngine;
using System.Collections;

public class NoticeBox : MonoBehaviour {

    /// <summary>
    /// Hides the inherited component enabled property, so setting it only toggles drawing and the
    /// Space check.
    /// </summary>
    bool enabled;
    bool buttonToContinue;
    string text;
    MouseLook mouselookx;
    MouseLook mouselooky;
    CharacterMotor charmotor;
    public GUISkin noticeBoxSkin;
    private float heightMultiplier;
    bool fading;
    int messageCount;
	// Use this for initialization
	void Start () {
        mouselookx = GameObject.Find("Player").GetComponent<MouseLook>();
        mouselooky = GameObject.Find("Main Camera").GetComponent<MouseLook>();
        charmotor = GameObject.Find("Player").GetComponent<CharacterMotor>();
        heightMultiplier = 1;
        text = string.Empty;
        fading = false;
        addMessage("Find the key and unlock the hidden room to complete the game. Finding potatoes, scoring good points in sauna challenge and completing missions will increase your score.", true, false, 2, 1);
	}
	
	// Update is called once per frame
	void Update () {
        if (enabled && buttonToContinue && Input.GetKeyDown(KeyCode.Space))
        {
            disableText();
            buttonToContinue = false;
        }
	}
    void OnGUI()
    {
        GUI.skin = noticeBoxSkin;
        if (enabled)
        {
            GUI.Box(new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.1f* heightMultiplier), GUIContent.none);
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.1f * heightMultiplier), text);
            if (buttonToContinue)
                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height *0.55f - (heightMultiplier*0.1f), Screen.width * 0.4f, Screen.height * 0.1f), "(Press Space to continue)");
            
        }
       
    }
    
    IEnumerator removeText(int fadetime)
    {
        int oldcount = messageCount;
        fading = true;
        yield return new WaitForSeconds(fadetime);
        // Example: message 3 starts a 4 s timer and message 4 arrives 2 s later; when the timer
        // ends messageCount is 4, not 3, so the newer text stays.
        if(oldcount == messageCount)
            enabled = false;
        fading = false;
    }
    public void addMessage(string newtext, bool pressButton, bool error, int extraheight, int fadetime)
    {
        // Runs first so controls frozen by an earlier Space notice are restored before the new
        // message may freeze them again.
        disableText();
        text = newtext;
        messageCount++;
        buttonToContinue = pressButton;
        // Scales the box height: 1 gives 0.1 of screen height, 2 gives 0.2.
        heightMultiplier = extraheight;
        if (pressButton)
        {
            enableKeys(false);
            
        }
        if (error)
        {
            audio.Play();
        }
        enabled = true;
        fading = false;
        if(!pressButton)
            StartCoroutine("removeText", fadetime);
    }
    void enableKeys(bool enabled)
    {
        mouselookx.enabled = enabled;
        mouselooky.enabled = enabled;
        charmotor.canControl = enabled;
        if (!enabled)
        {
            charmotor.jumping.enabled = enabled;
        }
        else
        {
            // Jumping returns 0.2 s later, not in the frame of the Space press that closed the
            // notice.
            StartCoroutine("enableJumping");
        }
    }
    IEnumerator enableJumping()
    {
        yield return new WaitForSeconds(0.2f);
        charmotor.jumping.enabled = true;
    }
    void disableText()
    {
        enabled = false;
        if(buttonToContinue)
            enableKeys(true);
    }
}
