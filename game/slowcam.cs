using UnityEngine;

/// <summary>
/// Damps yaw and height separately, while the x-z position follows the target with no lag.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class slowcam : MonoBehaviour
{

    // The target we are following
    public Transform target;
    // The distance in the x-z plane to the target
    public float distance = 1.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;
    /// <summary>
    /// Damping is a rate per second: the lerp factor is damping * deltaTime, so 2 * 0.02 closes 4%
    /// of the gap per frame at 50 fps.
    /// </summary>
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void LateUpdate()
    {
        // Skips the frame when no target is set or the target was destroyed.
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Places the camera distance units behind the target along the damped yaw, not the
        // target's current yaw.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
