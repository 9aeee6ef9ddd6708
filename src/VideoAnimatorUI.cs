using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The intro video screen: shown, then advanced by timed clicks, the last of which runs the game's opening.
/// </summary>
public class VideoAnimatorUI : MonoBehaviour
{
    public static VideoAnimatorUI Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowAndContinue()
    {
        gameObject.SetActive(true);
    }

    public void AddClick(float delay)
    {
        AddClickAndRun(delay, null);
    }

    public void AddClickAndRun(float delay, Action action)
    {
        StartCoroutine(Click(delay, action));
    }

    private IEnumerator Click(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action?.Invoke();
    }
}
