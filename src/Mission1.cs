/*
 * Hides the smartphone at start; enableMissionProps shows it at a random phoneLocation-tagged
 * spot, and checkMissionCompleteAI completes the mission once the player holds it, setting it down
 * at dropposition.
 */
using UnityEngine;

public class Mission1 : Mission
{
    GameObject smartphone;
    public Vector3 dropposition;
    public GameObject[] phonelocations;
    // Use this for initialization
    

    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
        smartphone = GameObject.Find("smartphone");
        enableObjects(smartphone, false);
        phonelocations = GameObject.FindGameObjectsWithTag("phoneLocation");
    }
    public override void enableMissionProps()
    {
        enableObjects(smartphone, true);
        randomLocation();
    }
    void randomLocation()
    {
        // Seeds from the current millisecond (0 to 999), so the pick differs between runs.
        Random.seed = System.DateTime.Now.Millisecond;
        // The integer Range excludes its upper bound, so with 4 locations rand falls in 0 to 3.
        int rand = Random.Range(0, phonelocations.Length);
        smartphone.transform.position = phonelocations[rand].transform.position;
    }

    public override void checkMissionCompleteAI()
    {
        if (player.currentItem != null && player.currentItem.name == "smartphone")
        {
            completed = true;
            player.placeItemPosition(dropposition, new Vector3(320, 0, 0));
        }
    }
}
