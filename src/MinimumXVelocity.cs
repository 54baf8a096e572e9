/*
 * While watching is on, holds the Rigidbody2D's horizontal speed at 1.3 or more. WatchX and
 * StopWatchX turn watching on and off, and each enable resets it to off.
 */
using System;
using UnityEngine;

[Serializable]
public class MinimumXVelocity : MonoBehaviour
{
    private float minimumSpeed;
    public bool watching;
    private Rigidbody2D rb2d;
    public MinimumXVelocity()
    {
        minimumSpeed = 1.3f;
    }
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
    public virtual void WatchX()
    {
        watching = true;
    }
    public virtual void StopWatchX()
    {
        watching = false;
    }
    public virtual void FixedUpdate()
    {
        if (watching)
        {
            // Only speeds below the minimum are raised; faster motion is left alone.
            if (Mathf.Abs(rb2d.velocity.x) < minimumSpeed)
            {
                float travel;
                // Zero counts as positive, so a stopped body is pushed right. For example, x = 0
                // becomes 1.3 and x = -0.4 becomes -1.3.
                if (rb2d.velocity.x >= 0)
                {
                    travel = minimumSpeed;
                }
                else
                {
                    travel = -minimumSpeed;
                }
                // Only x is replaced, so the vertical speed is kept.
                Vector2 updateX = rb2d.velocity;
                updateX.x = travel;
                rb2d.velocity = updateX;
            }
        }
    }
}
