/*
 * Builds a chain of tiles. Start spawns 20 tiles, each from a random prefab placed at the first
 * grandchild of the previous tile, and startTile then points to the new tile.
 */
using UnityEngine;

public class TileManeger : MonoBehaviour {

    public GameObject[] tilePrefsbs;
    public GameObject startTile;

    private static TileManeger instance;

    public static TileManeger Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<TileManeger>();
            return instance;
        }
    }
	
    void Start()
    {
        for (int i = 0; i < 20; i++)
        {
            SpawnTile();
        }
    }
	
    public void SpawnTile()
    {
        // Gives an index from 0 to 10, so tilePrefsbs needs at least 11 entries.
        int randomTile = Random.Range(0, 11);

        startTile = Instantiate(tilePrefsbs[randomTile], startTile.transform.GetChild(0).transform.GetChild(0).position, Quaternion.identity) as GameObject;
    }
}
