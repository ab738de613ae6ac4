/*
 * Counts as complete while the particle emitter on the Kiuas sauna smoke is emitting; the emitter
 * is fetched once at Start.
 */
using UnityEngine;

public class Mission5 : Mission
{
    public Kiuas kiuas;
    ParticleEmitter particle;
	// Use this for initialization
	void Start () {
        particle = kiuas.saunaSmoke.GetComponent<ParticleEmitter>();
	}

    public override bool checkMissionComplete()
    {
        if (particle.emit)
            return true;
        return false;
    }
}
