using UnityEngine;

/// <summary>
/// Kept on the "Permanent" object: how many players the match is for. LevelTrigger sets it and
/// EndGame reads it; only one count holds at a time.
/// </summary>
public class NumberOfPlayers : MonoBehaviour
{
    public bool onePlayer;
    public bool twoPlayer;
    public bool threePlayer;
    public bool fourPlayer;

    public void OnePlayer()
    {
        SetPlayers(1);
    }

    public void TwoPlayer()
    {
        SetPlayers(2);
    }

    public void ThreePlayer()
    {
        SetPlayers(3);
    }

    public void FourPlayer()
    {
        SetPlayers(4);
    }

    void SetPlayers(int players)
    {
        onePlayer = players == 1;
        twoPlayer = players == 2;
        threePlayer = players == 3;
        fourPlayer = players == 4;
    }
}
