/*
 * Declares an empty serializable component whose Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class tilt : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
