/*
 * At start, shows either the level object or its lock object, depending on whether the PlayerPrefs
 * key "level" plus levelNumber equals 1; any other value, including a missing key, shows the lock.
 */
using UnityEngine;

public class LockController : MonoBehaviour
{
    public int levelNumber;
    public bool isLocked;

    [SerializeField] private GameObject levelObject;
    [SerializeField] private GameObject lockObject; 

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("level" +  levelNumber) == 1)
        {
            levelObject.SetActive(true);
            lockObject.SetActive(false);
        }
        else
        {
            levelObject.SetActive(false);
            lockObject.SetActive(true);
        }
    }
}
