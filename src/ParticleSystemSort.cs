/*
 * Moves this object's particle renderer onto a named sorting layer at Start, defaulting to
 * Particles unless changed in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ParticleSystemSort : MonoBehaviour
{
    public string sortingLayerName;
    public ParticleSystemSort()
    {
        sortingLayerName = "Particles";
    }
    public virtual void Start()
    {
        this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.sortingLayerName;
    }
}
