/*
 * Scrolls the renderer's main texture leftward and its bump map along v, both at scrollSpeed units
 * per second.
 */
using System;
using UnityEngine;

[Serializable]
public class watermove : MonoBehaviour
{
    public float scrollSpeed = 0.25f;

    public virtual void FixedUpdate()
    {
        // After four seconds at 0.25, the offset is 1, one full texture repeat.
        var offset = Time.time * scrollSpeed;
        renderer.material.mainTextureOffset = new Vector2(-offset, 0);
        renderer.material.SetTextureOffset("_BumpMap", new Vector2(0, offset));
    }

    public virtual void Main()
    {
    }
}
