using UnityEngine;

/// <summary>
/// NPC who gives one mission; its exclamation mark shows while the mission is available and until
/// it is completed.
/// </summary>
public class AIcontrol : MonoBehaviour {

    public Mission mission;
    public GameObject huutomerkki;
    public bool available;
    bool given;
	// Use this for initialization
	void Start () {
        huutomerkki.SetActive(available);
	}
    /// <summary>
    /// The first touch of the player hands the mission out; later touches ask whether it is done.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "Player")
            return;
        if (available)
        {
            available = false;
            given = true;
            GameObject.Find("__GameMaster").GetComponent<MissionControl>().startMission(mission.id);
        }
        else if (given)
        {
            mission.checkMissionCompleteAI();
        }
    }
    public void setAvailable()
    {
        available = true;
        huutomerkki.SetActive(true);
    }
    public void disableHuutomerkki()
    {
        huutomerkki.SetActive(false);
    }
}
