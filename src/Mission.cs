using UnityEngine;

/// <summary>
/// Base mission; subclasses override completion checks, prop setup and collision handling.
/// </summary>
public class Mission : MonoBehaviour {

    public int id;
    public string missionName;
    public string missionDecription;
    public string startTalk;
    public string endTalk;
    public bool completed;
    public Player player;

    public GameObject ai;
    public AIcontrol aicontrol;

    /// <summary>
    /// Index of the follow-up mission made available on completion; 0 means none.
    /// </summary>
    public int nextID;
	// Use this for initialization
	void Start () {
        completed = false;
        player = GameObject.Find("Player").GetComponent<Player>();
        // Missions without an NPC leave aicontrol null; MissionControl then has no mark to hide.
        if (ai != null)
        {
            aicontrol = ai.GetComponent<AIcontrol>();
        }
	}
    public virtual void enableMissionProps()
    {

    }
    public void enableObjects(GameObject[] gos, bool enabled)
    {
        foreach (GameObject go in gos)
        {
            go.SetActive(enabled);
        }
    }
    public void enableObjects(GameObject go, bool enabled)
    {
        go.SetActive(enabled);
    }
  
    public string getStartTalk()
    {
        return startTalk;
    }
    public string getEndTalk()
    {
        return endTalk;
    }
    //override this for collisions etc
    public virtual void messageMiss(Collider other, GameObject go)
    {

    }
    //override this for missions without aicontrol
    public virtual bool checkMissionComplete()
    {
        // Default completion is the flag set by complete() or by a subclass.
        return completed;
    }
    public virtual void checkMissionCompleteAI()
    {

    }
    //override this too
    public virtual void complete()
    {
        completed = true;
    }

}
