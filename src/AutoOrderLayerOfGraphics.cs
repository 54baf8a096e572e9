/*
 * Once at Start, gives the first SpriteRenderer found in children a sorting order from its world
 * y, so lower sprites draw in front.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoOrderLayerOfGraphics : MonoBehaviour
{
    private SpriteRenderer childGraphics;
    public virtual void Start()
    {
        this.childGraphics = (SpriteRenderer)this.transform.GetComponentInChildren(typeof(SpriteRenderer));
        // For example, y = 0.25 gives order -250.
        this.childGraphics.sortingOrder = (-Mathf.RoundToInt(this.childGraphics.transform.position.y * 1000));
    }
}
