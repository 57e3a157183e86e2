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
        // GetKey is true while held, so holding the key destroys and respawns on every frame.
        if(Input.GetKey(respawnButton) || Input.GetKey(respawnKey))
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
