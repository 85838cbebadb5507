/*
 * Reports a gift of its type and position to the tagged GameManager when a collider on a
 * Player-tagged object enters; any other entry is ignored.
 */
using UnityEngine;

public class PuanTrigger : MonoBehaviour {
	public GameObject GameManager;
	// 0 for coin, 1 for tree, 2 for powerup
	public int type;

	void Start () {
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
	}

    void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            GameManager.GetComponent<GameManager>().GetGift(type, transform);
        }
    }
}
