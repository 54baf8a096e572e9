/*
 * Makes this object, with its sprite array, persist across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class PreloadResources : MonoBehaviour
{
    public Sprite[] spriteGraphics;
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }
}
