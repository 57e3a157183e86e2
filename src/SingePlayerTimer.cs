/*
 * Times a single-player run and records it per level in PlayerPrefs. Each frame it polls the
 * hasStarted flag on CountDown and the hasFinished flag on FinishTrigger, adding frame time while
 * the run is on. Once the run finishes, SelectWinner stores the time and shows either a new record
 * or the current and best times.
 */
using UnityEngine;

public class SingePlayerTimer : MonoBehaviour
{
    [SerializeField] private GUIText timeText;
    [SerializeField] private GUIText currentTimeText;
    [SerializeField] private GUIText currentTimeTextBG;
    [SerializeField] private GUIText bestTimeText;
    [SerializeField] private GUIText bestTimeTextBG;

    public float currentTime;
    public float bestTime;
    public string levelNumber;

    private GameObject finishTriggerObject;
    private GameObject countDownObject;

    private bool hasFinished;
    private bool hasStarted;

    // Start is called before the first frame update
    void Start()
    {
        // Both lookups happen only here, and Update reads their components every frame, so both
        // objects must exist in the scene at start.
        finishTriggerObject = GameObject.Find("FinishTrigger");
        countDownObject = GameObject.Find("CountDown");

        bestTimeText.text = string.Empty;
        bestTimeTextBG.text = string.Empty;
        currentTimeText.text = string.Empty;
        currentTimeTextBG.text = string.Empty;

        // Read once at start; a missing key reads as InitializeLocks' 9999 placeholder, which any run beats.
        bestTime = PlayerPrefs.GetFloat("level" + levelNumber + "BestTime", 9999.0f);
    }

    // Update is called once per frame
    void Update()
    {
        hasStarted = countDownObject.GetComponent<CountDown>().hasStarted;
        hasFinished = finishTriggerObject.GetComponent<FinishTrigger>().hasFinished;

        // The clock stops on the frame hasFinished turns true, so currentTime covers the span
        // between the two flags and is shown with two decimals.
        if(hasStarted &&  !hasFinished)
        {
            currentTime += Time.deltaTime;
            timeText.text = currentTime.ToString("f2");
        }

        if(hasFinished)
        {
            // A zero-delay Invoke runs SelectWinner on the next frame, and this repeats every
            // frame after the finish. Because bestTime is not reloaded, each call takes the same
            // branch with the same stopped time.
            Invoke("SelectWinner", 0);
        }
    }

    void SelectWinner()
    {
        PlayerPrefs.SetFloat("level" + levelNumber + "CurrentTime", currentTime);

        // This compares against the bestTime read at Start. For example, a first run of 42.10
        // against 9999 writes 42.10 as the new best.
        if (currentTime < bestTime)
        {
            PlayerPrefs.SetFloat("level" + levelNumber + "BestTime", currentTime);
            bestTimeText.text = "best: " + PlayerPrefs.GetFloat("level" + levelNumber + "BestTime").ToString("f2");
            bestTimeTextBG.text = "best: " + PlayerPrefs.GetFloat("level" + levelNumber + "BestTime").ToString("f2");

            currentTimeText.text = "New Record!";
            currentTimeTextBG.text = "New Record!";
            
        }
        else
        {
            PlayerPrefs.SetFloat("level" + levelNumber + "CurrentTime", currentTime);
            bestTimeText.text = "best: " + PlayerPrefs.GetFloat("level" + levelNumber + "BestTime").ToString("f2");
            bestTimeTextBG.text = "best: " + PlayerPrefs.GetFloat("level" + levelNumber + "BestTime").ToString("f2");
            currentTimeText.text = "current: " + PlayerPrefs.GetFloat("level" + levelNumber + "CurrentTime").ToString("f2");
            currentTimeTextBG.text = "current: " + PlayerPrefs.GetFloat("level" + levelNumber + "CurrentTime").ToString("f2");
        }
    }
}
