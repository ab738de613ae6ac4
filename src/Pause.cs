/*
 * Escape toggles a pause menu. Pausing sets timeScale to 0, turns off mouse look, shows the cursor
 * and tells MissionControl to hide its panel; unpausing reverses these. While paused, OnGUI draws
 * sliders for mouse sensitivity and master volume, buttons for six quality levels, Resume, and
 * Exit Game, which loads scene 0.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

    public GameObject player;

    public MouseLook mouselookx;
    public MouseLook mouselooky;
    public bool paused;
    public GUISkin guiskin;
    public bool lockMouse;
    MissionControl missioncontrol;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player");
        mouselookx = player.GetComponent<MouseLook>();
        mouselooky = GameObject.Find("Main Camera").GetComponent<MouseLook>();
        paused = false;
        // Both axes share one sensitivity, starting at 1.5; the OnGUI slider keeps them equal.
        mouselookx.sensitivityX = 1.5f;
        mouselooky.sensitivityY = 1.5f;
        // lockMouse, set in the Inspector, decides whether the cursor starts locked; it is hidden
        // either way.
        Screen.lockCursor = lockMouse;
        AudioListener.volume = 0.5f;
        // MissionControl must sit on the same GameObject as this component.
        missioncontrol = GetComponent<MissionControl>();
        Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            changePause();
        }
	}
    void changePause()
    {
        paused = !paused;
        if (paused)
        {
            // timeScale 0 halts FixedUpdate and scaled-time WaitForSeconds, so NoticeBox fade
            // timers and Mission7's trash check freeze; Update still runs, so Escape can unpause.
            Time.timeScale = 0;
            mouselookx.enabled = false;
            mouselooky.enabled = false;

        }
        else
        {
            Time.timeScale = 1;
            // Mouse look stays off while a notice waiting for Space has frozen the controls.
            bool canLook = player.GetComponent<CharacterMotor>().canControl;
            mouselookx.enabled = canLook;
            mouselooky.enabled = canLook;
        }
        // Lets MissionControl hide its panel while the menu is up.
        missioncontrol.changePause(paused);
        Screen.showCursor = paused;
        
    }
    void OnGUI()
    {
        if (paused)
        {
            GUI.skin = guiskin;
            GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.7f, Screen.height * 0.8f), "Paused");
            // Rounds to two decimals, e.g. 2.3456 becomes 234.56, rounds to 235 and shows 2.35.
            GUI.Label(new Rect(Screen.width * 0.415f, Screen.height * 0.25f, 200, 30), "Sensitivity: " + Mathf.Round(mouselookx.sensitivityX * 100) / 100);
            // The slider runs 0.1 to 6 and is written back to both axes on every OnGUI pass.
            float newSens = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.05f), mouselookx.sensitivityX, 0.1f, 6);
            mouselookx.sensitivityX = newSens;
            mouselooky.sensitivityY = newSens;
            
            GUI.Label(new Rect(Screen.width * 0.425f, Screen.height * 0.36f, 100, 30), "Volume: " + Mathf.Round(AudioListener.volume * 100) / 100);
            // Sets the global listener volume, from 0 (silent) to 1 (full).
            AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f, Screen.height * 0.41f, Screen.width * 0.3f, Screen.height * 0.05f), AudioListener.volume, 0, 1);
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.1f), "Resume"))
            {
                changePause();
            }
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.68f, Screen.width * 0.15f, Screen.height * 0.1f), "Exit Game"))
            {
                // Unpauses first so timeScale is back at 1 and the cursor is hidden before scene 0
                // loads.
                changePause();
                Application.LoadLevel(0);
            }
            GUI.Label(new Rect(Screen.width * 0.41f, Screen.height * 0.47f, 200, 30), "Graphics quality");
            // The six buttons map left to right onto Unity's quality levels, from Fastest to
            // Fantastic.
            if (GUI.Button(new Rect(Screen.width * 0.24f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.height * 0.1f), "Very low"))
            {

                QualitySettings.currentLevel = QualityLevel.Fastest;

            }
            if (GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.height * 0.1f), "Low"))
            {

                QualitySettings.currentLevel = QualityLevel.Fast;

            }
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.height * 0.1f), "Medium"))
            {

                QualitySettings.currentLevel = QualityLevel.Simple;

            }
            if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.height * 0.1f), "Medium +"))
            {

                QualitySettings.currentLevel = QualityLevel.Good;

            }
            if (GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.height * 0.1f), "High"))
            {

                QualitySettings.currentLevel = QualityLevel.Beautiful;

            }
            if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.height * 0.1f), "Very high"))
            {

                QualitySettings.currentLevel = QualityLevel.Fantastic;

            }
          
        }
    }
}
