/*
 * When the player enters, this obstacle kills them through GameManager.HitObstacle(1), unless the
 * shield is up.
 */
using UnityEngine;

public class EngelTrigger1 : MonoBehaviour {
	public GameObject GameManager;
	// Use this for initialization
	void Start () {
		// Every trigger entry reads this, so a GameManager-tagged object must exist before
		// contact.
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            if (GameManager.GetComponent<GameManager>().Shield == false)
            {
                // Type 1 goes to Death2.
                GameManager.GetComponent<GameManager>().HitObstacle(1);
            }
            
        }
    } 
    

    

    
}
