/*
 * While watching is on, limits the downward speed of the object's Rigidbody2D. WatchY and
 * StopWatchY turn watching on and off, and each enable resets it to off.
 */
using System;
using UnityEngine;

[Serializable]
public class DisallowNegYMovement : MonoBehaviour
{
    public bool watching;
    private Rigidbody2D rb2d;
    public virtual void Start()
    {
        watching = false;
        rb2d = GetComponent<Rigidbody2D>();
    }
    public virtual void OnEnable()
    {
        watching = false;
        rb2d = GetComponent<Rigidbody2D>();
    }
    public virtual void WatchY()
    {
        watching = true;
    }
    public virtual void StopWatchY()
    {
        watching = false;
    }
    public virtual void FixedUpdate()
    {
        if (watching)
        {
            // The -1.11 trigger sits just past the -1.1 clamp, so a speed already clamped is not
            // rewritten each step. For example, -3 becomes -1.1.
            if (rb2d.velocity.y <= -1.11f)
            {
                Vector2 updateY = rb2d.velocity;
                updateY.y = -1.1f;
                rb2d.velocity = updateY;
            }
        }
    }
}
