using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the effect, plays its particle systems and, when the longest has run, hides it and calls onEnd.
/// </summary>
public class ParticleControl : MonoBehaviour
{
    public void Play(Action onEnd)
    {
        gameObject.SetActive(true);
        float duration = 0f;
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
            duration = Mathf.Max(duration, ps.main.duration);
        }
        StopAllCoroutines();
        StartCoroutine(End(duration, onEnd));
    }

    private IEnumerator End(float duration, Action onEnd)
    {
        yield return new WaitForSeconds(duration);
        gameObject.SetActive(false);
        if (onEnd != null)
            onEnd();
    }
}
