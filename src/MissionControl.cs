/*
 * Tracks active missions as ids in a fixed set of slots. startMission only queues an index in
 * missionAdd; each Update then moves a queued mission into the first free slot, enables its props
 * and shows its start talk, before checking active missions for completion. A completed mission
 * frees its slot, leaves notCompleted, pays money and score, shows its end talk and can unlock the
 * next mission's NPC. OnGUI lists the filled slots with potato and mission counters unless paused.
 */
using UnityEngine;

public class MissionControl : MonoBehaviour {


    /// <summary>
    /// Indexed by mission id in checkCompletion and nextID lookups, so missions[k].id is expected
    /// to equal k.
    /// </summary>
    public Mission[] missions;
    /// <summary>
    /// Slots holding active mission ids, -1 when empty; the Inspector-set length caps how many
    /// missions run at once.
    /// </summary>
    public int[] enabledMissions;
    /// <summary>
    /// Index queued by startMission, -1 when nothing waits.
    /// </summary>
    public int missionAdd;
    public GUISkin guiskin;
    private bool paused;
    public Texture minimizedTexture;
    public Texture tabTexture;
    private bool minimized;
    /// <summary>
    /// Ids of unfinished missions; finished ones are overwritten with -1.
    /// </summary>
    public int[] notCompleted;
    private int completed;

    NoticeBox noticebox;
    Score scorescript;
    int potatoes;
    Player player;
    // Use this for initialization
	void Start () {
        missionAdd = -1;
        for (int i = 0; i < enabledMissions.Length; i++)
        {
            enabledMissions[i] = -1;
        }
        minimized = false;
        noticebox = GameObject.Find("__GameMaster").GetComponent<NoticeBox>();
        scorescript = GameObject.Find("__GameMaster").GetComponent<Score>();
        potatoes = 0;
        completed = 0;
        player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Tab))
            minimized = !minimized;
        checkNewMissions();
        checkCompletion();
	}
    void checkNewMissions()
    {
        if (missionAdd != -1)
        {
            int freespot = freeSpot();
                
            // With every slot taken, missionAdd stays set and the start is retried next frame.
            if (freespot == -1)
                return;
            enabledMissions[freespot] = missions[missionAdd].id;
            missions[missionAdd].enableMissionProps();
            noticebox.addMessage(missions[missionAdd].startTalk, false, false, 1, 4);
            missionAdd = -1;
                
        }
    }
    void randNewMission()
    {
        while (true)
        {
            // Keeps drawing until it lands on an entry not yet set to -1.
            int position = Random.Range(0, notCompleted.Length - 1);
            if (notCompleted[position] != -1)
            {
                // Passes the array position, not notCompleted[position], so the chosen index only
                // matches the id when the two line up.
                startMission(position);
                break;
            }
        }
    }
    public void changePause(bool newPause)
    {
        paused = newPause;
    }
    int freeSpot()
    {
        for (int i = 0; i < enabledMissions.Length; i++)
        {
            if (enabledMissions[i] == -1)
            {
                Debug.Log(i);
                return i;
            }
        }
        return -1;
    }
    public void setPotatoamount(int amount)
    {
        // Adds to the running count rather than replacing it, so callers pass the increment.
        potatoes += amount;
    }
    void checkCompletion()
    {
        for (int i = 0; i < enabledMissions.Length; i++)
        {
            int val = enabledMissions[i];
            if (val == -1)
                continue;
            if (missions[val].checkMissionComplete())
            {
                int thatid = missions[val].id;
                if (missions[thatid].aicontrol != null)
                    missions[thatid].aicontrol.disableHuutomerkki(); 
                removeFromNotCompleted(thatid);
                completeMission(thatid,i);
                completed++;
                player.addMoney(1);
                scorescript.addMission();
                noticebox.addMessage(missions[thatid].getEndTalk(), false, false, 1, 3);
                // A nextID of 0 means no follow-up, so the mission at index 0 cannot be unlocked
                // this way.
                if (missions[val].nextID != 0)
                    missions[missions[val].nextID].aicontrol.setAvailable();
                // 8 matches the Missions total shown in OnGUI.
                if (completed == 8)
                    noticebox.addMessage("All missions complete! Complete game by finding the key to the hidden room inside cleaner's cupboard. Also remember to have a sauna and find potatoes", false, false, 1, 6);
                // Stops after one completion, so two missions finishing in the same frame are
                // handled over two frames.
                return;
             
            }
        }
    }
    void removeFromNotCompleted(int id)
    {
        for (int i = 0; i < notCompleted.Length; i++)
        {
            if (notCompleted[i] == id)
                notCompleted[i] = -1;
        }
    }

    void OnGUI()
    {
        // While paused the whole panel is hidden, leaving the pause menu alone on screen.
        if (!paused)
        {
            GUI.skin = guiskin;
            if (minimized)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, 64, 64), minimizedTexture);
                GUI.DrawTexture(new Rect(Screen.width * 0.01f + 64, Screen.height * 0.01f, 32, 32), tabTexture);
            }
            else
            {
                GUI.Box(new Rect(Screen.width * -0.01f, Screen.height * -0.01f, Screen.width * 0.3f, Screen.height * 0.33f), GUIContent.none);
                int thatcount = 1;
                for (int i = 0; i < enabledMissions.Length; i++)
                {
                    int val = enabledMissions[i];
                    if (val == -1)
                        continue;
                    // Rows are numbered by filled slots only; the first sits at 0.05 of screen
                    // height and each next one 0.1 lower, e.g. 0.15 for the second.
                    GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * thatcount * 0.1f - Screen.height * 0.05f, Screen.width * 0.14f, Screen.height * 0.15f), thatcount + ". " + missions[val].missionName + "\n \n" + missions[val].missionDecription+"\n \n");
                    thatcount++;
                }
                GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.07f), "Potatoes: " + potatoes+"/10");
                GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.24f, Screen.width * 0.12f, Screen.height * 0.07f), "Missions: " + completed+"/8");
            }
        }


    }
    void completeMission(int id, int arrayslot)
    {
        enabledMissions[arrayslot] = -1;
    }
    public void startMission(int id)
    {
        missionAdd = id;
    }
}
