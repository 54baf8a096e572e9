/*
 * Asks for a target rate of 60 frames per second on Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class SIXTYFPS : MonoBehaviour
{
    public virtual void Awake()
    {
        Application.targetFrameRate = 60;
    }
}
