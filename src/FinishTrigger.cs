using UnityEngine;

/// <summary>
/// The finish line of a time trial: hasFinished turns true when a Player enters it.
/// </summary>
public class FinishTrigger : MonoBehaviour
{
    public bool hasFinished;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            hasFinished = true;
        }
    }
}
