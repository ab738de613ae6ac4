/*
 * Destroys any Trash-tagged object entering this trigger, which Mission7 counts as cleared.
 */
using UnityEngine;

public class Moppi : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Trash")
        {
            Destroy(other.gameObject);
        }
	}
}
