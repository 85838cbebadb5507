/*
 * When the player enters, this obstacle calls HitObstacle(2), which leads to Death1, unless the
 * shield is up.
 */
using UnityEngine;

public class EngelTrigger2 : MonoBehaviour {
	public GameObject GameManager;
	// Use this for initialization
	void Start () {
		// The GameManager object is found by tag once, at Start.
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
	}
	

    void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            if (GameManager.GetComponent<GameManager>().Shield == false)
            {
                 GameManager.GetComponent<GameManager>().HitObstacle(2);
            }
        }
    }
    
    
}
