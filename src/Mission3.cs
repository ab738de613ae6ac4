/*
 * Completes when checkMissionCompleteAI finds the player holding an item named kolatolkki, then
 * sets it down at dropposition with a fixed rotation; checkMissionComplete reports that flag.
 */
using UnityEngine;

public class Mission3 : Mission
{
    public Vector3 dropposition;
  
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
        if (player.currentItem != null && player.currentItem.name == "kolatolkki")
        {
            completed = true;
            player.placeItemPosition(dropposition, new Vector3(330, 0, 0));
        }
    }
}
