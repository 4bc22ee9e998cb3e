using System.Collections.Generic;
using UnityEngine;

//Initialize the ground on start
public class GroundSpawner : MonoBehaviour {

    public GroundTile groundTile;
    List<GroundTile> listTiles = new List<GroundTile>();
    public float delay = 0.05f;

    // Use this for initialization
    void Start () {
		//Spawns ground tiles to fill the stage
		for(int i = 0; i < 134; i++)
        {
            // Tiles sit 0.3 apart, so 134 tiles span 0.3 × 133 = 39.9 units from the spawner.
            GroundTile newTile = Instantiate(groundTile, this.transform.position + new Vector3(0.3f * i, 0, 0), Quaternion.identity, transform);
            newTile.time = delay;
            listTiles.Add(newTile);

            // Links neighbors into a chain; the first tile has no leftTile and the last no
            // rightTile.
            if(i > 0)
            {
                newTile.leftTile = listTiles[i - 1];
                listTiles[i - 1].rightTile = newTile;
            }
        }
	}
	
}
