/*
 * Writes strings into a fixed set of Text fields in order, and ignores the extra entries on
 * whichever side is longer.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoggyTotalScore : MonoBehaviour
{
    [SerializeField]
    private Text[] texts;

    public void Set(params string[] strs)
    {
        for (int i = 0; i < Mathf.Min(strs.Length, texts.Length); i++)
        {
            texts[i].text = strs[i];
        }
    }
}
