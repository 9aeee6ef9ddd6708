/*
 * Drives the nine cells from Update. While any cell rolls, a millisecond counter advances a shared
 * step, and each rolling cell shows the sequence entry four places past its neighbour's. Once
 * targets are given, each cell lands at its own time, and the finish callback fires once, only
 * after no cell still rolls. Update also ends the win animation after a fixed time and darkens
 * cells one by one for the close sequence. SetData must run first because it finds the cells, and
 * callbacks are cleared before they are invoked so each fires at most once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The nine cells of the old Halloween 3x3 screen (children "0".."8" of Slot). Each cell's Animator shows a symbol by the
/// state named in the controller's ControlPara (symbol id 1..13 is key id-1); speed 0 holds it still, 1 animates it.
/// Rolling cells step through WheelSqeuence every InitRollSpeed ms; a stop lands the cells on the result in turn.
/// </summary>
public class HalloweenSlot : MonoBehaviour
{
    private const int CELLS = 9;
    /// <summary>
    /// StopRoll lands cell i STOP_START + i * STOP_STEP seconds after the call, so cell 8 lands
    /// after 0.5 + 8 * 0.15 = 1.7 s.
    /// </summary>
    private const float STOP_START = 0.5f;
    private const float STOP_STEP = 0.15f;
    /// <summary>
    /// The number of seconds PlaySlotAnim waits before raising its callback.
    /// </summary>
    private const float ANIM_TIME = 1.5f;
    /// <summary>
    /// The number of seconds between two cells going dark in the close sequence.
    /// </summary>
    private const float CLOSE_STEP = 0.2f;

    private Dictionary<int, string> m_controls;
    private HalloweenSoundModule m_sound;
    private GameObject[] m_cells;
    /// <summary>
    /// The symbol id each cell shows, which ShowSymbol keeps within 1..m_controls.Count.
    /// </summary>
    private int[] m_show = new int[CELLS];
    private bool[] m_rolling = new bool[CELLS];
    /// <summary>
    /// The Time.time at which each rolling cell lands. float.MaxValue means no stop has been
    /// requested yet.
    /// </summary>
    private float[] m_stopAt = new float[CELLS];
    private int m_step;
    /// <summary>
    /// Milliseconds since the last roll step, compared against InitRollSpeed.
    /// </summary>
    private float m_stepTime;
    private List<GUIRoll_Piece> m_target;
    private EventTriggerListener.VoidDelegate m_finish;
    private VoidDelegate m_animFinish;
    private float m_animEnd;
    private int[] m_close;
    private int m_closeIndex;
    private float m_closeTime;

    /// <summary>
    /// True while at least one cell still rolls. CheckAllStop waits for this to turn false.
    /// </summary>
    public bool IsRolling
    {
        get
        {
            for (int i = 0; i < CELLS; i++)
                if (m_rolling[i])
                    return true;
            return false;
        }
    }

    /// <summary>
    /// Must run before the other methods: Update returns early until m_cells is set, and the others
    /// index it. A missing child "0".."8" makes Find return null, so .gameObject throws
    /// NullReferenceException.
    /// </summary>
    public void SetData(Dictionary<int, string> controls, HalloweenSoundModule sound, HalloweenModule model)
    {
        m_controls = controls;
        m_sound = sound;
        m_cells = new GameObject[CELLS];
        for (int i = 0; i < CELLS; i++)
            m_cells[i] = transform.Find(i.ToString()).gameObject;
        RestData();
    }

    /// <summary>
    /// Returns false and changes nothing when fewer than nine ids are given. Ids past the ninth are
    /// ignored.
    /// </summary>
    public bool InitSlot(List<int> ids)
    {
        if (ids == null || ids.Count < CELLS)
            return false;
        for (int i = 0; i < CELLS; i++)
            ShowSymbol(i, ids[i]);
        return true;
    }

    public void RestData()
    {
        StopAllSlotRoll();
        StopAllSlotAnim();
        m_close = null;
        for (int i = 0; i < CELLS; i++)
        {
            m_cells[i].SetActive(true);
            // The integer Random.Range excludes its top, so any id from 1 to m_controls.Count can
            // be picked.
            ShowSymbol(i, Random.Range(1, m_controls.Count + 1));
        }
    }

    /// <summary>
    /// Clearing m_target keeps Update from landing any cell, so the cells roll until StopRoll or
    /// StopRollAll supplies targets.
    /// </summary>
    public void StartRoll()
    {
        StopAllSlotAnim();
        m_target = null;
        m_finish = null;
        m_stepTime = 0;
        for (int i = 0; i < CELLS; i++)
        {
            m_cells[i].SetActive(true);
            m_rolling[i] = true;
            m_stopAt[i] = float.MaxValue;
        }
    }

    /// <summary>
    /// Only schedules the stops, and Update performs the landing. Cells that have already stopped
    /// keep their symbol.
    /// </summary>
    public void StopRoll(List<GUIRoll_Piece> target, EventTriggerListener.VoidDelegate finish)
    {
        m_target = target;
        m_finish = finish;
        for (int i = 0; i < CELLS; i++)
            m_stopAt[i] = Time.time + STOP_START + i * STOP_STEP;
    }

    /// <summary>
    /// Lands every rolling cell at once, so finish is raised from inside this call rather than from
    /// a later Update.
    /// </summary>
    public void StopRollAll(List<GUIRoll_Piece> target, EventTriggerListener.VoidDelegate finish)
    {
        m_target = target;
        m_finish = finish;
        for (int i = 0; i < CELLS; i++)
            if (m_rolling[i])
                LandCell(i);
        CheckAllStop();
    }

    public void StopAllSlotRoll()
    {
        // Clearing m_finish first means a stop made here never raises a pending finish callback.
        m_finish = null;
        for (int i = 0; i < CELLS; i++)
            m_rolling[i] = false;
    }

    /// <summary>
    /// A second call replaces the earlier callback and deadline, so only the latest onFinish runs.
    /// </summary>
    public void PlaySlotAnim(List<int> cells, VoidDelegate onFinish)
    {
        foreach (int i in cells)
            SetSlotState(i, true, true);
        m_animFinish = onFinish;
        m_animEnd = Time.time + ANIM_TIME;
    }

    /// <summary>
    /// Freezes every cell's Animator and drops any pending animation callback without calling it.
    /// </summary>
    public void StopAllSlotAnim()
    {
        m_animFinish = null;
        for (int i = 0; i < CELLS; i++)
            m_cells[i].GetComponent<Animator>().speed = 0;
    }

    /// <summary>
    /// Replays the cell's current symbol from m_show, so ShowSymbol must have run for that cell
    /// before.
    /// </summary>
    public void SetSlotState(int index, bool objEnable, bool animEnable)
    {
        m_cells[index].SetActive(objEnable);
        Animator anim = m_cells[index].GetComponent<Animator>();
        anim.Play(m_controls[m_show[index] - 1]);
        anim.speed = animEnable ? 1 : 0;
    }

    /// <summary>
    /// The jackpot finale: the cells go dark one by one in the given order, then the jackpot TV plays.
    /// </summary>
    public void StartCloseSlot(int[] order)
    {
        m_close = order;
        m_closeIndex = 0;
        // The first cell goes dark CLOSE_STEP seconds after this call.
        m_closeTime = Time.time + CLOSE_STEP;
    }

    private void Update()
    {
        // There is nothing to drive until SetData has found the cells.
        if (m_cells == null)
            return;
        if (IsRolling)
        {
            // Time.deltaTime is in seconds, and scaling it by 1000 lets it compare with
            // InitRollSpeed in milliseconds.
            m_stepTime += Time.deltaTime * 1000;
            int[] seq = HalloweenController.Instance.WheelSqeuence;
            if (m_stepTime >= HalloweenController.Instance.InitRollSpeed)
            {
                m_stepTime = 0;
                m_step++;
                for (int i = 0; i < CELLS; i++)
                    if (m_rolling[i])
                        ShowSymbol(i, seq[(m_step + i * 4) % seq.Length]);
            }
            for (int i = 0; i < CELLS; i++)
                if (m_rolling[i] && m_target != null && Time.time >= m_stopAt[i])
                    LandCell(i);
            // Checked on every rolling frame, so finish fires on the same frame the last cell
            // lands.
            CheckAllStop();
        }
        if (m_animFinish != null && Time.time >= m_animEnd)
        {
            // Cleared before the call, so a callback that starts a new animation keeps its own
            // callback and deadline.
            VoidDelegate f = m_animFinish;
            m_animFinish = null;
            f(null);
        }
        if (m_close != null && Time.time >= m_closeTime)
        {
            // Darkens the next cell in the given order and restarts the timer for the one after
            // it.
            m_cells[m_close[m_closeIndex++]].SetActive(false);
            m_closeTime = Time.time + CLOSE_STEP;
            if (m_closeIndex >= m_close.Length)
            {
                // After the last cell the close sequence ends, and the jackpot TV starts once.
                m_close = null;
                HalloweenController.Instance.PlayJPTV();
            }
        }
    }

    /// <summary>
    /// Shows the target symbol only when a target exists for this index. The stop sound plays
    /// either way.
    /// </summary>
    private void LandCell(int i)
    {
        m_rolling[i] = false;
        if (m_target != null && i < m_target.Count)
            ShowSymbol(i, m_target[i].id);
        AudioManager.instance.EffectSound_Play(m_sound.SlotStop, false, 0, 0.8f);
    }

    /// <summary>
    /// Raises finish with this GameObject only after every cell has stopped. Clearing m_finish
    /// first keeps a later call from repeating it.
    /// </summary>
    private void CheckAllStop()
    {
        if (m_finish == null || IsRolling)
            return;
        EventTriggerListener.VoidDelegate f = m_finish;
        m_finish = null;
        f(gameObject);
    }

    private void ShowSymbol(int i, int id)
    {
        // Out-of-range ids are clamped so the lookup key stays valid. With 13 controls, 0 shows
        // symbol 1 and 20 shows symbol 13.
        m_show[i] = Mathf.Clamp(id, 1, m_controls.Count);
        Animator anim = m_cells[i].GetComponent<Animator>();
        anim.Play(m_controls[m_show[i] - 1]);
        anim.speed = 0;
    }
}
