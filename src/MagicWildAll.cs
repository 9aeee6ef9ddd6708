using System.Collections;
using UnityEngine;

/// <summary>
/// The mirror effect that copies a full wild column (0: second reel, 1: fourth reel) onto the other one.
/// </summary>
public class MagicWildAll : MonoBehaviour
{
    public GameObject[] columns;
    public float playTime = 1f;
    public float endTime = 0.5f;

    public IEnumerator Play(int from, int to)
    {
        columns[from].SetActive(true);
        yield return new WaitForSeconds(playTime);
        columns[to].SetActive(true);
    }

    public IEnumerator PlayEnd(int from, int to)
    {
        yield return new WaitForSeconds(endTime);
        columns[from].SetActive(false);
        columns[to].SetActive(false);
    }
}
