/*
 * Seeds PlayerPrefs with default save data on first run: level 1 unlocked, levels 2 to 8 locked,
 * zero current times, 9999 best times and music volume 0.5. The isInitialized flag guards the
 * seeding, so later starts keep progress. Setting resetSaves wipes every key first, which clears
 * that flag and forces a fresh seed.
 */
using UnityEngine;

public class InitializeLocks : MonoBehaviour
{
    public bool resetSaves;

    // Start is called before the first frame update
    void Start()
    {
        // This runs before the check below, so a wipe is followed by a reseed in the same Start.
        if (resetSaves == true)
        {
            PlayerPrefs.DeleteAll();
        }
        if (!PlayerPrefs.HasKey("isInitialized") || (PlayerPrefs.GetInt("isInitialized") == 0))
        {
            // A value of 1 marks a level unlocked, which is how LockController and LevelLoader
            // read these keys.
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.SetInt("level2", 0);
            PlayerPrefs.SetInt("level3", 0);
            PlayerPrefs.SetInt("level4", 0);
            PlayerPrefs.SetInt("level5", 0);
            PlayerPrefs.SetInt("level6", 0);
            PlayerPrefs.SetInt("level7", 0);
            PlayerPrefs.SetInt("level8", 0);

            PlayerPrefs.SetFloat("level1CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level2CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level3CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level4CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level5CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level6CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level7CurrentTime", 0.0f);
            PlayerPrefs.SetFloat("level8CurrentTime", 0.0f);

            // 9999 serves as a best time that any real run beats, since SingePlayerTimer records a
            // new best when currentTime is lower.
            PlayerPrefs.SetFloat("level1BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level2BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level3BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level4BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level5BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level6BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level7BestTime", 9999.0f);
            PlayerPrefs.SetFloat("level8BestTime", 9999.0f);

            PlayerPrefs.SetFloat("MusicVolume", 0.5f);

            PlayerPrefs.SetInt("isInitialized", 1);
        }
    }
}
