using UnityEngine;

/// <summary>
/// The start countdown of a level. hasStarted turns true when its 3 seconds are up, the same
/// 3 seconds that CountDownTune ticks out and SongManager waits for.
/// </summary>
public class CountDown : MonoBehaviour
{
    public bool hasStarted;

    void Start()
    {
        Invoke("EndCountDown", 3f);
    }

    void EndCountDown()
    {
        hasStarted = true;
    }
}
