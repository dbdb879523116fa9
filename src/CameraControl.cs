/*
 * Each physics step, eases the camera so the target ends up at the viewport centre, shifted by
 * offset, with movement smoothed over about dampTime seconds.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

    public Transform target;
    public float dampTime = 0.3f;
    public Vector3 offset = Vector3.zero;
    private Vector3 velocity = Vector3.zero;

    void FixedUpdate ()
    {
        if(target)
        {
            var point = GetComponent<Camera>().WorldToViewportPoint(target.position);
            // Measures the world-space gap between the target and the point at the viewport centre
            // at the target's depth.
            var delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f,point.z));
            var destination = transform.position + delta - offset;
            // velocity persists between calls because SmoothDamp uses it to carry momentum into
            // the next step.
            transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, dampTime);
        }

    }
}
