/*
 * Starts menuClip on musicSource only in build index 0; CountDownTune and SongManager stop it
 * through the object named Permanent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;
    public AudioSource musicSource;
    public AudioClip menuClip;

    void Awake()
    {
        if (SceneManager.GetActiveScene().buildIndex < 1)
        {
            musicSource.clip = menuClip;
            musicSource.Play();
        }
    }
}
