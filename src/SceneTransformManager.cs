/*
 * Listeners are multicast delegates: Register adds one and Remove detaches one, and a listener
 * added twice is called twice. Weights are kept per type under an int key, and the same value may
 * be added several times.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Tells the SceneTransform panels when a scene load of a PREFAB_TYPE begins and ends. At the end
/// they get the highest weight registered for that type (0 when none).
/// </summary>
public class SceneTransformManager
{
    Action<PREFAB_TYPE> m_Begin;
    Action<PREFAB_TYPE, int> m_End;
    /// <summary>
    /// Keyed by (int)PREFAB_TYPE; a type's list is emptied by DelSceneWeights but never removed
    /// from the dictionary.
    /// </summary>
    Dictionary<int, List<int>> m_Weights = new Dictionary<int, List<int>>();

    public void RegisterBegin(Action<PREFAB_TYPE> listener)
    {
        m_Begin += listener;
    }

    public void RemoveBegin(Action<PREFAB_TYPE> listener)
    {
        m_Begin -= listener;
    }

    public void RegisterEnd(Action<PREFAB_TYPE, int> listener)
    {
        m_End += listener;
    }

    public void RemoveEnd(Action<PREFAB_TYPE, int> listener)
    {
        m_End -= listener;
    }

    public void AddSceneWeights(int type, int weight)
    {
        if (!m_Weights.ContainsKey(type))
        {
            m_Weights.Add(type, new List<int>());
        }
        m_Weights[type].Add(weight);
    }

    /// <summary>
    /// List.Remove drops only the first equal value, so a weight added twice needs two calls; an
    /// unknown type or weight is ignored.
    /// </summary>
    public void DelSceneWeights(int type, int weight)
    {
        if (m_Weights.ContainsKey(type))
        {
            m_Weights[type].Remove(weight);
        }
    }

    public void BeginSceneLoad(PREFAB_TYPE type)
    {
        if (m_Begin != null)
        {
            m_Begin(type);
        }
    }

    public void EndSceneLoad(PREFAB_TYPE type)
    {
        // Starting at 0 means a negative weight never wins: weights {-3, 5, 2} give 5, and {-3}
        // alone gives 0.
        int weight = 0;
        List<int> weights;
        if (m_Weights.TryGetValue((int)type, out weights))
        {
            foreach (int w in weights)
            {
                weight = Math.Max(weight, w);
            }
        }
        // When no End listener is registered, the computed weight is not used.
        if (m_End != null)
        {
            m_End(type, weight);
        }
    }
}
