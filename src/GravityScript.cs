/*
 * Keeps the object on layer-8 colliders tagged Terrain by casting down each frame from range units
 * above it. It snaps to the hit height, or falls at speed units per second when nothing is below;
 * a hit without that tag changes nothing.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {
    public float range = 10f;
    private float speed = 15f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit;
        int layerMask = 1 << 8;
        Vector3 origin = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
        if (Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, range, layerMask))
        {
            if (hit.transform.tag == "Terrain")
            {
                float groundY = origin.y - hit.distance;
                transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
                // A hit closer than range - 0.5 means the ground is over half a unit above the
                // object: with range 10 and ground 2 above, the distance is 8, so after the snap
                // it also moves up one unit.
                if (hit.distance < range - 0.5)
                {
                    transform.Translate(Vector3.up);
                }
            }
        }
        else
        {
            origin = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
            // The longer ray tolerates ground up to half a unit below: ground 0.3 below sits 10.3
            // away with range 10, so the first ray misses, this one hits, and the object stays
            // put.
            if (!Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, range + 0.5f, layerMask))
            {
                transform.Translate(Vector3.down * speed * Time.deltaTime);
            }
        }
	}
}
