/*
 * Scales this object uniformly with its distance to target minus one unit, so at distance 3 the
 * scale is 2 on every axis.
 */
using UnityEngine;

public class ScaleToObjectDistance : MonoBehaviour
{
    public Transform target;
    public float defaultDistance;

    private Vector3 newDistance;
    private float maxDistance = 1f;
    // Use this for initialization
    void Start()
    {
        // Update relies on this unit vector (1,1,1) being set here first.
        newDistance = new Vector3(maxDistance, maxDistance, maxDistance);
    }

    // Update is called once per frame
    void Update()
    {
        float distance = (Vector3.Distance(target.position, transform.position) - 1f);
        transform.localScale = newDistance * distance;
    }
}
