/*
 * Adjusts the player and camera at corners: when a collider enters, a Player-tagged one gets the
 * trigger's x and z through enterCorner, and camera smoothing is set to 0.055. On exit the player
 * gets exitCorner, ThemeManager.TemaDegistir runs and smoothing returns to 0.1.
 */
using UnityEngine;

public class CornerTrigger : MonoBehaviour
{
    public string MiddleAxis = "x";
    void OnTriggerEnter(Collider player)
    {
        Debug.Log(player.name + " girdi");

        if (player.tag == "Player")
        {
            player.GetComponent<CharControl>().enterCorner(gameObject.transform.position.x, gameObject.transform.position.z);
        }

        // This runs for every collider that enters, not only the player.
        Camera.main.GetComponent<CameraFollow>().smoothie = 0.055f; // konyelerde kamera smooth'u

    }
    void OnTriggerExit(Collider player)
    {
        if (player.tag == "Player")
        {
            player.GetComponent<CharControl>().exitCorner();
        }

            // Like the smoothing reset below, the theme change runs for any exiting collider.
            GameObject Theme = GameObject.FindGameObjectWithTag("TemaManager");
            Theme.GetComponent<ThemeManager>().TemaDegistir();

            Camera.main.GetComponent<CameraFollow>().smoothie = 0.1f;// konyelerde kamera smoothi normale geri donusu
       
    }
}
