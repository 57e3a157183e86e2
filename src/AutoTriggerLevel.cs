/*
 * Loads the scene named by levelToTrigger as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoTriggerLevel : MonoBehaviour
{
    [SerializeField] private string levelToTrigger;

    void Start()
    {
        SceneManager.LoadScene(levelToTrigger);
    }
}
