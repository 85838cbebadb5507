/*
 * Moves any collider tagged coin to the world origin on contact.
 */
using UnityEngine;

public class deletecoinsfromcamera : MonoBehaviour
{
	void OnTriggerEnter(Collider other) {
        
        if (other.tag == "coin") {
            other.transform.position = Vector3.zero;
        }
    }
}
