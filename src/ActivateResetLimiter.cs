/*
 * Lets one of four player slots be chosen in the Inspector and switches on that choice once in
 * Start, where every case simply breaks.
 */
using UnityEngine;

public class ActivateResetLimiter : MonoBehaviour
{
    [SerializeField]
    private PlayerNumber player;
    private enum PlayerNumber { player1, player2, player3, player4 }

    void Start()
    {
        switch (player)
        {
            case PlayerNumber.player1:
                break;
            case PlayerNumber.player2:
                break;
            case PlayerNumber.player3:
                break;
            case PlayerNumber.player4:
                break;
        }
    }
}
