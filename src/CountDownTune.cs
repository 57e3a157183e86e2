/*
 * Plays a race countdown through musicSource: CountDown1Clip at 0, 1 and 2 seconds, then
 * CountDown2Clip at 3 seconds, each at half volume. In later scenes it also stops the menu music
 * on the SoundManager of the object named Permanent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountDownTune : MonoBehaviour {
    public static SoundManager instance = null;
    public AudioClip CountDown1Clip;
    public AudioClip CountDown2Clip;
    public AudioSource musicSource;
    public bool challenge;
    public bool race;
    public bool skatepark;
    private GameObject songManager;


    void Awake()
    {
        Invoke("CountDownSound1", 0f);
        Invoke("CountDownSound1", 1f);
        Invoke("CountDownSound1", 2f);
        Invoke("CountDownSound2", 3f);

        // Build indices 0 to 2 keep the menu music playing, while index 3 and above silence it
        // before the countdown ends.
        if (SceneManager.GetActiveScene().buildIndex > 2)
        {
            GameObject permanentObject = GameObject.Find("Permanent");
            permanentObject.GetComponent<SoundManager>().musicSource.Stop();
        }
    }

    void CountDownSound1()
    {
        musicSource.clip = CountDown1Clip;
        musicSource.PlayOneShot(CountDown1Clip, .5f);
    }

    void CountDownSound2()
    {
        musicSource.clip = CountDown2Clip;
        musicSource.PlayOneShot(CountDown2Clip, .5f);
    }

}
