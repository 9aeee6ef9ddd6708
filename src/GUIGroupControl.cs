/*
 * Keeps one entry of a GameObject list visible at a time, like a group of tab pages. Awake shows
 * only the entry at nowactiveindex, which starts at 0; in _Button mode it also makes only that
 * entry's Button interactable. Active hides the current entry, shows the requested one and updates
 * interactable in the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GUIGroupControl : MonoBehaviour
{
    public enum GroupKind
    {
        _None,
        _Button
    }

    public List<GameObject> m_gameobjects = new List<GameObject>();

    private int nowactiveindex;

    public GroupKind _GroupKind;

    public int ActiveIndex
    {
        get { return nowactiveindex; }
    }

    void Awake()
    {
        for (int i = 0; i < m_gameobjects.Count; ++i)
        {
            // In _Button mode every entry needs a Button component, or the assignment through
            // GetComponent throws.
            if(_GroupKind == GroupKind._Button)
                m_gameobjects[i].GetComponent<Button>().interactable = i == nowactiveindex;
            m_gameobjects[i].SetActive( i == nowactiveindex);
        }
    }

    public GameObject Active(int index)
    {
        // Asking for the current index returns its object without toggling anything.
        if (index > m_gameobjects.Count || nowactiveindex == index)
            return m_gameobjects[index];

        if (nowactiveindex >= 0)
        {
            m_gameobjects[nowactiveindex].SetActive(false);
            if (_GroupKind == GroupKind._Button)
                m_gameobjects[nowactiveindex].GetComponent<Button>().interactable = false;
        }
        if (index >= 0)
        {
            m_gameobjects[index].SetActive(true);
            if (_GroupKind == GroupKind._Button)
                m_gameobjects[index].GetComponent<Button>().interactable = true;
        }
        nowactiveindex = index;
        return m_gameobjects[index];
    }
}
