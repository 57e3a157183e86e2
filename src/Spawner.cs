using UnityEngine;
using UnityEngine.SceneManagement;

public class Spawner : MonoBehaviour
{
    public Transform SpawnLocation;

    public GameObject player;
    private GameObject playerClone;

    public KeyCode respawnButton;
    public KeyCode respawnKey;

    void Start()
    {
        spawnPlayer();
    }

    void Update()
    {
        // GetKeyDown is true only in the frame of the press, so one press respawns once.
        if(Input.GetKeyDown(respawnButton) || Input.GetKeyDown(respawnKey))
        {
            if(playerClone != null)
            {
                Destroy(playerClone, 0);
            }
            spawnPlayer();
        }
    }

    private void spawnPlayer()
    {
        // Every spawn faces the identity rotation, whatever the spawn point's rotation.
        playerClone = Instantiate(player, SpawnLocation.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
}
