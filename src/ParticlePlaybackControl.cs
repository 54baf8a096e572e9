/*
 * Finds the ParticleSystems on this object and its active children again on every call, so systems
 * added later are included. It then plays them all, plays each with even odds, restarts and plays
 * them, or stops and empties them.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ParticlePlaybackControl : MonoBehaviour
{
    public virtual void PlayAllParticles()
    {
        // Includes systems on this object and inactive children are skipped.
        Component[] particles = this.gameObject.GetComponentsInChildren(typeof(ParticleSystem));
        for (int index = 0; index < particles.Length; index++)
            ((ParticleSystem)particles[index]).Play();
    }
    public virtual void PlaySomeParticles()
    {
        Component[] particles = this.gameObject.GetComponentsInChildren(typeof(ParticleSystem));
        for (int index = 0; index < particles.Length; index++)
        {
            // Range(0, 10) yields 0 to 9, so each system plays with even odds.
            if (UnityEngine.Random.Range(0, 10) >= 5)
            {
                ((ParticleSystem)particles[index]).Play();
            }
        }
    }
    public virtual void SimulateAllParticles()
    {
        Component[] particles = this.gameObject.GetComponentsInChildren(typeof(ParticleSystem));
        // Simulating zero seconds with restart set rewinds each system to its start, so Play
        // begins from a fresh state.
        for (int index = 0; index < particles.Length; index++)
        {
            ((ParticleSystem)particles[index]).Simulate(0f, true, true);
            ((ParticleSystem)particles[index]).Play();
        }
    }
    public virtual void ResetAllParticles()
    {
        Component[] particles = this.gameObject.GetComponentsInChildren(typeof(ParticleSystem));
        // Stop halts emission and Clear removes live particles, so the systems end empty at once
        // instead of fading out.
        for (int index = 0; index < particles.Length; index++)
        {
            ((ParticleSystem)particles[index]).Stop();
            ((ParticleSystem)particles[index]).Clear();
        }
    }
}
