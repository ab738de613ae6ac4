/*
 * Forwards every trigger entry to the assigned mission, and can stop this object's audio when it
 * touches tz_Pool.
 */
using UnityEngine;
public class messageParent : MonoBehaviour
{
	public Mission messageMission;
	public bool destroyMusicOnHit;
	void OnTriggerEnter (Collider other)
	{
		// The mission is notified before the pool check, whatever the collider.
		messageMission.messageMiss(other, transform.gameObject);
		if(destroyMusicOnHit && other.gameObject.name=="tz_Pool"){
			
			if(audio){
				audio.Stop();}
				}
	}
}
