using UnityEngine;

/// <summary>
/// Wild overlays on the 15 screen cells that the witch's attacks drop.
/// </summary>
public class MagicWild : MonoBehaviour
{
    public GameObject[] wilds;

    public void SetWilds(int[] idx)
    {
        Close();
        AddWilds(idx);
    }

    public void AddWilds(int[] idx)
    {
        gameObject.SetActive(true);
        foreach (int i in idx)
        {
            wilds[i].SetActive(true);
        }
    }

    public void Close()
    {
        foreach (GameObject wild in wilds)
        {
            wild.SetActive(false);
        }
    }
}
