/*
 * Loads levelToLoad when one of four players stands in this trigger and holds their own interact
 * button. In story mode the load also needs the PlayerPrefs key "level" plus levelNumber to equal
 * 1, the unlock flag InitializeLocks seeds; otherwise the lock is ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public string levelToLoad;
    public string levelNumber;
    [SerializeField] private bool isStoryMode;
    [SerializeField] private int unlocked;
    private GameObject playerBox;

    /// <summary>
    /// This runs each physics step while a collider stays inside, and GetButton reads the held
    /// state, so holding interact anywhere inside loads the level. Each name, Player1 to Player4,
    /// pairs only with its own interact button.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if(isStoryMode)
        {
            // A missing key reads as 0, so the level stays locked.
            if(PlayerPrefs.GetInt("level"+ levelNumber) == 1)
            {
                if (other.name == "Player1" && Input.GetButton("P1_Interact"))
                {
                    SceneManager.LoadScene(levelToLoad);
                }
                if (other.name == "Player2" && Input.GetButton("P2_Interact"))
                {
                    SceneManager.LoadScene(levelToLoad);
                }
                if (other.name == "Player3" && Input.GetButton("P3_Interact"))
                {
                    SceneManager.LoadScene(levelToLoad);
                }
                if (other.name == "Player4" && Input.GetButton("P4_Interact"))
                {
                    SceneManager.LoadScene(levelToLoad);
                }
            }
        }
        else
        {
            if (other.name == "Player1" && Input.GetButton("P1_Interact"))
            {
                SceneManager.LoadScene(levelToLoad);
            }
            if (other.name == "Player2" && Input.GetButton("P2_Interact"))
            {
                SceneManager.LoadScene(levelToLoad);
            }
            if (other.name == "Player3" && Input.GetButton("P3_Interact"))
            {
                SceneManager.LoadScene(levelToLoad);
            }
            if (other.name == "Player4" && Input.GetButton("P4_Interact"))
            {
                SceneManager.LoadScene(levelToLoad);
            }
        }
    }
}
