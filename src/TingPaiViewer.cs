using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the tiles a ready hand waits on, face up in a row.
/// </summary>
public class TingPaiViewer : MonoBehaviour
{
    public MGDH_Controller main;
    public RectTransform tilePos;

    const int tileWidth = 93;
    private List<GameObject> tiles = new List<GameObject>();

    public void Show(List<int> tileIDs)
    {
        Hide();
        for (int i = 0; i < tileIDs.Count; i++)
        {
            tiles.Add(main.CreateDisplayTile(tilePos, tileIDs[i], i * tileWidth, 0));
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        foreach (GameObject tile in tiles)
        {
            Destroy(tile);
        }
        tiles.Clear();
        gameObject.SetActive(false);
    }
}
