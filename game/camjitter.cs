/*
 * Moves the object's world height up and down between 0 and 0.5 each frame, leaving x and z
 * unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class camjitter : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // PingPong accepts the negative time, so one full cycle takes two seconds.
        var up = Mathf.PingPong(Time.time * -0.5f, 0.5f);
        var p = transform.position;
        p.y = up;
        transform.position = p;
    }

    public virtual void Main()
    {
    }
}
