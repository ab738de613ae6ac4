/*
 * Completes when checkMissionCompleteAI finds the player holding an item named hiustenkuivaaja,
 * then sets it down at dropposition with a fixed rotation.
 */
using UnityEngine;

public class Mission8 : Mission {
    public Vector3 dropposition;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    public override void checkMissionCompleteAI()
    {
        if (player.currentItem != null && player.currentItem.name == "hiustenkuivaaja")
        {
            completed = true;
            player.placeItemPosition(dropposition, new Vector3(0, -180, -285));
        }
    }
}
