/*
 * Blinks chosen child objects on a coroutine loop. Flash and FlashAll first call Stop, which ends
 * every coroutine on this component and hides every child. Only one blink loop runs at a time, and
 * starting a new one always begins from all children hidden.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Flashes children by index: after delay they show for onTime and hide for offTime, over and over until Stop.
/// </summary>
public class FlashMachine : MonoBehaviour
{
    public void FlashAll(float delay, float onTime, float offTime)
    {
        // Covers every current child; with three children the indices are 0, 1 and 2.
        Flash(delay, onTime, offTime, Enumerable.Range(0, transform.childCount).ToArray());
    }

    public void Flash(float delay, float onTime, float offTime, params int[] indices)
    {
        // Clears any earlier loop first, so two loops never fight over the same children.
        Stop();
        StartCoroutine(Run(delay, onTime, offTime, indices));
    }

    public void Stop()
    {
        // Also ends any other coroutine started on this component, and hides children that were
        // not in the flashed set.
        StopAllCoroutines();
        foreach (Transform child in transform)
            child.gameObject.SetActive(false);
    }

    private IEnumerator Run(float delay, float onTime, float offTime, int[] indices)
    {
        yield return new WaitForSeconds(delay);
        while (true)
        {
            Show(indices, true);
            yield return new WaitForSeconds(onTime);
            Show(indices, false);
            yield return new WaitForSeconds(offTime);
        }
    }

    private void Show(int[] indices, bool on)
    {
        foreach (int i in indices)
        {
            // Indices at or past childCount are skipped, so a list longer than the children causes
            // no error.
            if (i < transform.childCount)
                transform.GetChild(i).gameObject.SetActive(on);
        }
    }
}
