/*
 * Hides every Trash-tagged object until props are enabled, then completes once all of them have
 * been destroyed.
 */
using UnityEngine;

public class Mission7 : Mission
{
    public GameObject[] trash;
    // Use this for initialization
    void Start()
    {
        trash = GameObject.FindGameObjectsWithTag("Trash");
        enableObjects(trash, false);
    }
    public override void enableMissionProps()
    {
        enableObjects(trash, true);
    }
    void FixedUpdate()
    {
        // Destroyed objects compare equal to null in Unity, so any survivor exits early; an empty
        // trash array completes at once.
        foreach (GameObject go in trash)
        {
            if (go != null)
                return;
        }
        completed = true;
        return;
    }
}
