using System;
using UnityEngine;
using System.Runtime.CompilerServices;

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
