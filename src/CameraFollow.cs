using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    // Behind and above the target, in the target's own frame.
    public Vector3 offset = new Vector3(0, 3, -6);
    public float smoothie = 0.1f;

    void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, target.position + target.rotation * offset, smoothie);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), smoothie);
    }
}
