/*
 * Hides the ghettoblaster and explosion at start and shows the blaster, playing on loop, when
 * props are enabled; a messageMiss with a collider named tz_Pool completes the mission and shows
 * the explosion.
 */
using UnityEngine;

public class Mission6 : Mission
{
    public GameObject ghettoblaster;
    public GameObject explosion;
    // Use this for initialization
    void Start()
    {
        ghettoblaster = GameObject.Find("ghettoblaster");
        enableObjects(ghettoblaster, false);
        explosion.SetActive(false);

    }
    public override void enableMissionProps()
    {
        enableObjects(ghettoblaster, true);
        // Looping keeps the sound repeating once the blaster appears.
        ghettoblaster.audio.loop = true;
        ghettoblaster.audio.Play();
    }
    public override void messageMiss(Collider other, GameObject go)
    {
        if (other.gameObject.name == "tz_Pool")
        {
            completed = true;
            explosion.SetActive(true);
        }
    }
    public override bool checkMissionComplete()
    {
        return completed;
    }
}
