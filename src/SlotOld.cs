/*
 * Spin starts the Turn coroutine once, guarded by m_isSpin. Stop clears the flag, stops every
 * coroutine on this component and writes the final symbols through Set. Cells are found on first
 * use, inactive children included, and then cached.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Old-style reel: its GearsSprite cells scroll random symbols while it spins and settle on the symbols given.
/// </summary>
public class SlotOld : MonoBehaviour
{
    public GameObject play;
    public float stepTime = 0.05f;
    private GearsSprite[] m_cells;
    private bool m_isSpin;

    private GearsSprite[] Cells
    {
        get { return m_cells ?? (m_cells = GetComponentsInChildren<GearsSprite>(true)); }
    }

    public void Set(int[] symbols)
    {
        // Extra symbols or extra cells are ignored: five symbols on three cells set only the first
        // three.
        for (int i = 0; i < symbols.Length && i < Cells.Length; i++)
            Cells[i].index = symbols[i];
    }

    public void Spin()
    {
        if (m_isSpin)
            return;
        m_isSpin = true;
        StartCoroutine(Turn());
    }

    public void Stop(int[] symbols)
    {
        m_isSpin = false;
        StopAllCoroutines();
        Set(symbols);
    }

    public void Play(bool isPlay)
    {
        play.SetActive(isPlay);
    }

    public void SetColor(Color color)
    {
        foreach (GearsSprite cell in Cells)
            cell.image.color = color;
    }

    private IEnumerator Turn()
    {
        while (true)
        {
            // Copies run from the last cell back, so cell 2 takes cell 1's old value before cell 1
            // takes cell 0's, and each index moves down one cell per step.
            for (int i = Cells.Length - 1; i > 0; i--)
                Cells[i].index = Cells[i - 1].index;
            // The int overload of Random.Range excludes its upper bound, so the new index always
            // lies inside the cell's array.
            if (Cells.Length > 0)
                Cells[0].index = Random.Range(0, Cells[0].array.Length);
            yield return new WaitForSeconds(stepTime);
        }
    }
}
