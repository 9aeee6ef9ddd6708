/*
 * SetAvailableSet rebuilds the tile grid and a parallel list of tile IDs. WaitingPlayer then polls
 * once per frame until a click sets resultTileID, the counter runs out, or auto play turns on. If
 * none of these picked a tile, it takes a random ID from the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Twist draw: the player picks the drawn tile from the remaining set the server sends, one row per
/// inner list. A timeout or auto play picks at random.
/// </summary>
public class RubTileBoard : MonoBehaviour
{
    public MGDH_Controller main;
    public RectTransform tileSetPos;

    public int resultTileID = -1;

    /// <summary>
    /// Grid step: the tile at row r, column i sits at (i*93, -r*101), so row 1, column 2 sits at
    /// (186, -101).
    /// </summary>
    const int tileWidth = 93;
    const int tileHeight = 101;

    private List<GameObject> tiles = new List<GameObject>();
    private List<int> availableIDs = new List<int>();

    public void SetAvailableSet(List<List<int>> remain)
    {
        foreach (GameObject tile in tiles)
        {
            Destroy(tile);
        }
        tiles.Clear();
        availableIDs.Clear();
        for (int row = 0; row < remain.Count; row++)
        {
            for (int i = 0; i < remain[row].Count; i++)
            {
                // tiles.Count gives each tile a running index across all rows.
                GameObject inst = main.CreateDisplayTile(tileSetPos, remain[row][i], i * tileWidth, -row * tileHeight, tiles.Count, true, true);
                EventTriggerListener.Get(inst.GetComponent<TileData>().buttonObj).onDown += OnTileClick;
                tiles.Add(inst);
                availableIDs.Add(remain[row][i]);
            }
        }
    }

    public IEnumerator WaitingPlayer(LEDCounter counter)
    {
        // -1 means no tile has been picked yet.
        resultTileID = -1;
        counter.StartCounter(MGDH_Utility.GetMaxTwistTime());
        while (resultTileID == -1 && counter.OnTime() == false && main.IsAutoPlay == false)
            yield return null;
        counter.Stop();
        // The int overload of Random.Range excludes its upper bound, so the index falls in
        // 0..Count-1. This needs SetAvailableSet to have supplied at least one tile.
        if (resultTileID == -1)
            resultTileID = availableIDs[Random.Range(0, availableIDs.Count)];
    }

    void OnTileClick(GameObject go)
    {
        // The listener sits on buttonObj, so TileData is read from the clicked object's parent.
        resultTileID = go.transform.parent.GetComponent<TileData>().TileID;
    }
}
