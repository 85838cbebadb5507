/*
 * Plays this GameObject's AudioSource, cached in Start, whenever PlayClickSound is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class buttonClickSound : MonoBehaviour
{
    AudioSource source;

	void Start () {
        source = GetComponent<AudioSource>();
	}

    public void PlayClickSound()
    {
        source.Play();
    }
}
