using UnityEngine;

public class StateGameObject : MonoBehaviour
{
    private State<GameObject> m_state;

    /// <summary>
    /// The states are the children in order; the chosen one is shown, the others hidden.
    /// </summary>
    public State<GameObject> gearsGameObject
    {
        get
        {
            if (m_state == null)
            {
                m_state = new State<GameObject>(t =>
                {
                    foreach (GameObject go in m_state.List)
                        go.SetActive(go == t);
                });
            }
            m_state.List.Clear();
            foreach (Transform child in transform)
                m_state.List.Add(child.gameObject);
            return m_state;
        }
    }
}
