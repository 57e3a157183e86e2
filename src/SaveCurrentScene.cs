/*
 * Stores the active scene's build index in PlayerPrefs when this object starts.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class SaveCurrentScene : MonoBehaviour {

	void Start ()
    {
        PlayerPrefs.SetInt("PreviouseScene", SceneManager.GetActiveScene().buildIndex);
    }
}
