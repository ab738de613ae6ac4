/*
 * Completes when checkMissionCompleteAI finds the player holding an item named vessapaperi, then
 * sets it down at dropposition with a fixed rotation; checkMissionComplete reports that flag.
 */
using UnityEngine;

public class Mission2 : Mission
{
    public Vector3 dropposition;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }
    public override bool checkMissionComplete()
    {
        return completed;
    }
    public override void checkMissionCompleteAI()
    {
        if (player.currentItem != null && player.currentItem.name == "vessapaperi")
        {
            completed = true;
            player.placeItemPosition(dropposition, new Vector3(-70, 90, 90));
        }
    }
}
