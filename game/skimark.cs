/*
 * Keeps this object at a wheel's contact point and shows a skid-mark object while the wheel slides
 * sideways. Each frame, a ray is cast down from the wheel centre to position the object. The
 * collider's sideways slip then switches the mark on or off. Start hides the mark so it appears
 * only once slip is detected.
 */
using System;
using UnityEngine;

[Serializable]
public class skimark : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;

    public GameObject skidMarkPrefab;

    public object ground;

    public virtual void Start() => skidMarkPrefab.gameObject.active = false;

    public virtual void Update()
    {
        RaycastHit hit;
        var wheelPos = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        // The ray length is suspension travel plus radius, the farthest the ground can be from the
        // wheel centre.
        if (Physics.Raycast(wheelPos, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
        transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
        else
        transform.position = transform.position;
        WheelHit GroundHit;
        ground = CorrespondingCollider.GetGroundHit(out GroundHit);
        // The two thresholds form a gap. Slip above 0.8 shows the mark, slip at or below 0.75
        // hides it, and values in between leave it as it is, so it does not flicker.
        if (Mathf.Abs(GroundHit.sidewaysSlip) > 0.8f)
        skidMarkPrefab.gameObject.active = true;
        else
        if (Mathf.Abs(GroundHit.sidewaysSlip) <= 0.75f)
        skidMarkPrefab.gameObject.active = false;
    }

    public virtual void Main()
    {
    }
}
