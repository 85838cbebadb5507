/*
 * Removes its object about five seconds after Start: one second, then four more.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour {

	public static bool destroy = false;

	void Start () {
		Invoke("Destroy", 1F); 
		}

	void Destroy()
	{
		Destroy(transform.gameObject, 4); 
	}
		
}
