using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a bonus total as its factors and result, e.g. "30 X 5 = 150"; factors of -1 are left out.
/// </summary>
public class MagicBonusTotalScore : MonoBehaviour
{
    public Text formula;
    public float showTime = 3f;

    public IEnumerator Start(int n1, int n2, int n3, int n4)
    {
        int[] values = new[] { n1, n2, n3, n4 }.Where(n => n >= 0).ToArray();
        formula.text = values.Length == 1 ? values[0].ToString() : string.Join(" X ", values.Take(values.Length - 1)) + " = " + values[values.Length - 1];
        gameObject.SetActive(true);
        yield return new WaitForSeconds(showTime);
    }
}
