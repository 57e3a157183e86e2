/*
 * When an object tagged Player1 enters this trigger, it sets the player count and loads a scene.
 * The howManyPlayers value chosen in the inspector selects which NumberOfPlayers method runs on
 * the object named Permanent, before levelToTrigger loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTrigger : MonoBehaviour
{
    [SerializeField]
    public enum HowManyPlayers
    {
        one,
        two,
        three,
        four
    }
    [SerializeField] private string levelToTrigger;

    [SerializeField]
    public HowManyPlayers howManyPlayers;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player1") //--------------- Player 1
        {
            GameObject permanentObject = GameObject.Find("Permanent");

            switch (howManyPlayers)
            {
                case HowManyPlayers.one:
                    permanentObject.GetComponent<NumberOfPlayers>().OnePlayer();
                    break;
                case HowManyPlayers.two:
                    permanentObject.GetComponent<NumberOfPlayers>().TwoPlayer();
                    break;
                case HowManyPlayers.three:
                    permanentObject.GetComponent<NumberOfPlayers>().ThreePlayer();
                    break;
                case HowManyPlayers.four:
                    permanentObject.GetComponent<NumberOfPlayers>().FourPlayer();
                    break;
                default:
                    break;
            }

            // The count call runs before the load and inside the same Player1 check, so objects
            // with any other tag do nothing.
            SceneManager.LoadScene(levelToTrigger);
           
        }
    }
}
