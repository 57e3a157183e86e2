/*
 * Asks TileManeger for one more tile whenever a Player-tagged collider leaves this trigger.
 */
using UnityEngine;

public class TileScript : MonoBehaviour {

    void OnTriggerExit(Collider other)
    {
     
        if (other.tag == "Player")
        {
            
            TileManeger.Instance.SpawnTile();
        }
    }
}
