using UnityEngine;

/// <summary>
/// Counts the missions completed; MissionControl reports each one.
/// </summary>
public class Score : MonoBehaviour {

    public int missions;

    public void addMission()
    {
        missions++;
    }
}
