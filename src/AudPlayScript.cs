/*
 * Caches the object's AudioSource in Start so that PlayAudio can play it later.
 */
using System;
using UnityEngine;

[Serializable]
public class AudPlayScript : MonoBehaviour
{
    private AudioSource aud;
    public virtual void Start()
    {
        aud = GetComponent<AudioSource>();
    }
    public virtual void PlayAudio()
    {
        aud.Play();
    }
}
