/*
 * When the player enters, this obstacle calls HitObstacle(2) without checking Shield.
 */
using UnityEngine;

public class EngelTrigger3 : MonoBehaviour {
	public GameObject GameManager;
	// Use this for initialization
	void Start () {
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
	}
	

    void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")

        {
            // Type 2 leads to Death1.
            GameManager.GetComponent<GameManager>().HitObstacle(2);
            
        }
            
        
    }
    
    
}
