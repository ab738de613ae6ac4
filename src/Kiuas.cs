using UnityEngine;

/// <summary>
/// Sauna stove: the wood carrier brought to it makes it ready, and a touch once ready throws steam.
/// </summary>
public class Kiuas : MonoBehaviour {

    public bool ready;
    public GameObject saunaSmoke;
    Player player;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player").GetComponent<Player>();
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "Player")
            return;
        if (ready)
        {
            saunaSmoke.GetComponent<ParticleEmitter>().emit = true;
        }
        else if (player.currentItem != null && player.currentItem.name == "puunkantojuttu")
        {
            player.placeItemPosition(transform.position, new Vector3(0, 0, 0));
            ready = true;
        }
    }
}
