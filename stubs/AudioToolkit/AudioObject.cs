// Stand-in for the ClockStone Audio Toolkit's AudioObject and PoolableReference (not to be had here): one playing
// item on an AudioSource; completelyPlayedCallBack (the project's own addition) runs when the clip ends by itself.
using System;
using UnityEngine;

public class AudioObject : MonoBehaviour
{
    public string audioID;
    AudioSource m_source;
    Action m_onEnd;
    float m_wait, m_volume, m_fade, m_fadeLeft;
    bool m_started;

    internal void Begin(string id, AudioCategory category, float volume, float delay)
    {
        audioID = id;
        m_volume = volume;
        m_wait = delay;
        m_source = gameObject.AddComponent<AudioSource>();
        m_source.clip = category.clip;
        m_source.loop = category.loop;
        m_source.volume = volume;
        if (delay <= 0f)
        {
            m_source.Play();
            m_started = true;
        }
    }

    public void completelyPlayedCallBack(Action onEnd)
    {
        m_onEnd = onEnd;
    }

    public void Stop()
    {
        Finish(null);
    }

    internal void Stop(float fadeOut)
    {
        if (fadeOut <= 0f)
        {
            Finish(null);
            return;
        }
        m_fade = m_fadeLeft = fadeOut;
    }

    void Update()
    {
        float dt = Time.unscaledDeltaTime;
        if (!m_started)
        {
            if ((m_wait -= dt) > 0f)
            {
                return;
            }
            m_source.Play();
            m_started = true;
        }
        if (m_fade > 0f)
        {
            if ((m_fadeLeft -= dt) <= 0f)
            {
                Finish(null);
                return;
            }
            m_source.volume = m_volume * m_fadeLeft / m_fade;
        }
        if (!m_source.isPlaying)
        {
            Finish(m_onEnd);
        }
    }

    void Finish(Action then)
    {
        if (!AudioController.s_instance.m_playing.Remove(this))
        {
            return;
        }
        m_source.Stop();
        Destroy(gameObject);
        if (then != null)
        {
            then();
        }
    }
}

public class PoolableReference<T> where T : class
{
    readonly T m_object;

    public PoolableReference(T obj)
    {
        m_object = obj;
    }

    /// <summary>
    /// This always returns the object it was given, while the toolkit's PoolableReference gives
    /// null once that pooled object has been destroyed or reused.
    /// </summary>
    public T Get()
    {
        return m_object;
    }
}
