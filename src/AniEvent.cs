/*
 * Runs a one-shot completion callback and can stop every particle system under its object.
 */
using System;
using UnityEngine;

public class AniEvent : MonoBehaviour
{
    public event Action OnAniOver;

    /// <summary>
    /// OnAniOver is cleared after it fires, so each subscriber is notified at most once.
    /// </summary>
    void StartOverReport()
    {
        if (OnAniOver != null)
        {
            OnAniOver();
            OnAniOver = null;
        }
    }

    void StopParticle()
    {
        ParticleSystem[] ParticleSystemList;
        // Includes particle systems on this object and its children.
        ParticleSystemList = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ParticleObj in ParticleSystemList)
        {
            ParticleObj.Stop();
        }
    }
}
