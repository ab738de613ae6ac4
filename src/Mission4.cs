/*
 * Keeps puunkantojuttu hidden until the mission props are enabled, and judges completion by the
 * linked Kiuas being ready, not by the inherited completed flag.
 */
using UnityEngine;

public class Mission4 : Mission
{
    public Kiuas kiuas;
    GameObject puunkantojuttu;
    // Use this for initialization
	void Start () {
        puunkantojuttu = GameObject.Find("puunkantojuttu");
        enableObjects(puunkantojuttu, false);
	}
    public override void enableMissionProps()
    {
        enableObjects(puunkantojuttu, true);
    }


    public override bool checkMissionComplete()
    {
        if (kiuas.ready)
        {
            return true;
        }
        return false;
    }
}
