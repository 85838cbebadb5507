/*
 * While the player stays inside this trigger, its CharControl move direction is pushed down on
 * each callback and runVelocity is forced to 20. On exit, runVelocity goes back to the value
 * cached on entry.
 */
using UnityEngine;

public class downStairsTrigger : MonoBehaviour
{
    private float runCache;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            runCache = other.gameObject.GetComponent<CharControl>().runVelocity;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            other.gameObject.GetComponent<CharControl>().moveDirection += Vector3.down;

            other.gameObject.GetComponent<CharControl>().runVelocity = 20f;


        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            other.gameObject.GetComponent<CharControl>().runVelocity = runCache;
        }
    }
}
