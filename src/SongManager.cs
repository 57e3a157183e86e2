/*
 * Plays scene music. After three seconds it starts a random clip from the challenge, race or
 * skatepark list, chosen by the inspector flags, or it plays a random winning or no-winner clip at
 * once. It also drives the menu track on the AudioSource of the object named Permanent: the track
 * starts in scenes below build index 4 when neither source plays, and SoundManager's musicSource
 * is stopped in index 4 and above.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class SongManager : MonoBehaviour {
    public static SoundManager instance = null;
    public AudioClip menuClip;
    public AudioSource musicSource;
    public AudioSource permanentMusicSource;
    public AudioClip[] challengeClip;
    public AudioClip[] raceClip;
    public AudioClip[] skateparkClip;
    public AudioClip[] winningClip;
    public AudioClip[] noWinnerClip;
    public float musicVolume;
    public bool challenge;
    public bool race;
    public bool skatepark;
    public bool winning;
    public bool noWinner;
    private GameObject songManager;

    void Awake ()
    {
            // The saved volume, set on musicSource in Start; 0.5, InitializeLocks' default, until one is saved.
            musicVolume = PlayerPrefs.GetFloat("MusicVolume", 0.5f);
            permanentMusicSource = GameObject.Find("Permanent").GetComponent<AudioSource>();
    }

    void Start()
    {
        musicSource.volume = musicVolume;

        if (challenge == true)
        {
            // The three-second delay lines up with CountDownTune, whose last countdown cue plays
            // at 3 seconds.
            Invoke("PlayChallengeMusic", 3f);
        }
        
        if (race == true)
        {
            Invoke("PlayRaceMusic", 3f);
        }

        if (skatepark == true)
        {
            Invoke("PlaySkateparkMusic", 3f);
        }

        if (winning == true)
        {
            Invoke("PlayWinningSound", 0f);
        }

        if (noWinner == true)
        {
            Invoke("PlayNoWinnerSound", 0f);
        }

        // Checking both sources keeps a menu track already playing on Permanent from restarting
        // when another menu scene loads.
        if (SceneManager.GetActiveScene().buildIndex < 4 && musicSource.isPlaying == false && permanentMusicSource.isPlaying == false)
        {
            permanentMusicSource.clip = menuClip;
            permanentMusicSource.Play();
        }

        if(SceneManager.GetActiveScene().buildIndex > 3)
        {
            GameObject permanentObject = GameObject.Find("Permanent");
            permanentObject.GetComponent<SoundManager>().musicSource.Stop();
        }
    }

    void PlayChallengeMusic()
    {
        // Random.Range with int bounds excludes the upper bound, so with 3 clips it returns 0, 1
        // or 2; an empty array would throw on indexing.
        musicSource.clip = challengeClip[Random.Range(0, challengeClip.Length)];
        musicSource.Play();
    }

    void PlayRaceMusic()
    {
        musicSource.clip = raceClip[Random.Range(0, raceClip.Length)];
        musicSource.Play();
    }

    void PlaySkateparkMusic()
    {
        musicSource.clip = skateparkClip[Random.Range(0, skateparkClip.Length)];
        musicSource.Play();
    }

    void PlayWinningSound()
    {
        musicSource.clip = winningClip[Random.Range(0, winningClip.Length)];
        musicSource.Play();
    }

    void PlayNoWinnerSound()
    {
        musicSource.clip = noWinnerClip[Random.Range(0, noWinnerClip.Length)];
        musicSource.Play();
    }
}
