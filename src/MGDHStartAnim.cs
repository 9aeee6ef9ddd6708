/*
 * Plays the opening deal animation as a coroutine built on DOTween. Tiles are taken from two row
 * containers, lifted by fixed offsets, then reparented under the player and NPC anchors in batches
 * of four, followed by one tile each. The remaining stack is then moved and shrunk.
 * MoveToPlayerPos and MoveToNPCPos place a tile at slot n, spaced m_MahjongWidth apart: to the
 * right for the player and to the left for the NPC. A deal sound plays after every batch.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MGDHStartAnim : MonoBehaviour
{
    public RectTransform m_Line1;                              //First Row of Mahjong
    public RectTransform m_Line2;                              //Second Row of Mahjong
    public RectTransform m_Remain;                             //Remained Mahjong
    public RectTransform playerPos;
    public RectTransform npcPos;
    /// <summary>
    /// Horizontal spacing between hand slots in local units. Slot n lands at x = n * 93 under
    /// playerPos and x = -n * 93 under npcPos.
    /// </summary>
    const int m_MahjongWidth = 93;

    void Awake()
    {
    }
    /// <summary>
    /// Deals 13 tiles to each side: slots 0-12 under both anchors. Needs at least 20 children under
    /// m_Line1 and 6 under m_Line2, or the indexing throws. Each step starts its tweens and then
    /// waits their duration, so batches run one after another.
    /// </summary>
    public IEnumerator Play()
    {
        // time is the duration of every lift and of the two single-tile moves. time2 is 0, so
        // batch moves into a hand snap at once and WaitForSeconds(0) only yields a frame.
        float time = 0.15f;
        float time2 = 0.0f;

        // The children are copied into a list first because SetParent in the move helpers takes
        // them out of m_Line1, which would shift GetChild indices during the deal.
        List<Transform> childs = new List<Transform>();
        for (int i = 0; i < m_Line1.childCount; i++)       //obtain first line
        {
            childs.Add(m_Line1.GetChild(i));
        }
        for (int i = 0; i < 4; i++)                        //up first, 4 pieces
        {
            Transform trans = childs[i];
            // Lift each tile of this batch by a fixed local offset; the helpers then reparent it
            // from wherever this tween leaves it.
            Tween myTween = trans.DOLocalMove(new Vector3(trans.localPosition.x - m_MahjongWidth, trans.localPosition.y - 315), time);
            myTween.SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(time);
        for (int i = 0; i < 4; i++)
        {
            Transform trans = childs[i];
            // Children 0-3 go to player slots 0-3.
            MoveToPlayerPos(trans, i, time2);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(time2);
        for (int i = 4; i < 8; i++)                         //Left 4 pieces
        {
            Transform trans = childs[i];
            Tween myTween = trans.DOLocalMove(new Vector3(trans.localPosition.x + 279, trans.localPosition.y + 193), time);
            myTween.SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(time);
        for (int i = 4; i < 8; i++)
        {
            Transform trans = childs[i];
            // i - 4 maps children 4-7 to NPC slots 0-3.
            MoveToNPCPos(trans, i - 4, time2);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(time2);
        for (int i = 8; i < 12; i++)                      //The following 4 pieces
        {
            Transform trans = childs[i];
            Tween myTween = trans.DOLocalMove(new Vector3(trans.localPosition.x - 2 * m_MahjongWidth, trans.localPosition.y - 315), time);
            myTween.SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(time);
        for (int i = 8; i < 12; i++)
        {
            Transform trans = childs[i];
            // i - 4 maps children 8-11 to player slots 4-7.
            MoveToPlayerPos(trans, i - 4, time2);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(time2);
        for (int i = 12; i < 16; i++)                     //Right 4 pieces
        {
            Transform trans = childs[i];
            Tween myTween = trans.DOLocalMove(new Vector3(trans.localPosition.x, trans.localPosition.y + 193), time);
            myTween.SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(time);
        for (int i = 12; i < 16; i++)
        {
            Transform trans = childs[i];
            // i - 8 maps children 12-15 to NPC slots 4-7.
            MoveToNPCPos(trans, i - 8, time2);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(time2);
        for (int i = 16; i < 20; i++)                      //Last 4 pieces
        {
            Transform trans = childs[i];
            Tween myTween = trans.DOLocalMove(new Vector3(trans.localPosition.x - (2 * m_MahjongWidth), trans.localPosition.y - 315), time);
            myTween.SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(time);
        for (int i = 16; i < 20; i++)
        {
            Transform trans = childs[i];
            // i - 8 maps children 16-19 to player slots 8-11, giving the player 12 tiles so far.
            MoveToPlayerPos(trans, i - 8, time2);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(time2);
        // The list is reused for the second row, snapshotted first for the same reparenting
        // reason.
        childs.Clear();
        for (int i = 0; i < m_Line2.childCount; i++)
        {
            childs.Add(m_Line2.GetChild(i));
        }
        for (int i = 0; i < 4; i++)
        {
            Transform trans = childs[i];
            Tween myTween = trans.DOLocalMove(new Vector3(trans.localPosition.x + m_MahjongWidth, trans.localPosition.y + 293), time);
            myTween.SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(time);
        for (int i = 0; i < 4; i++)
        {
            Transform trans = childs[i];
            // i + 8 maps children 0-3 of the second row to NPC slots 8-11.
            MoveToNPCPos(trans, i + 8, time2);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(time2);
        {
            // These single tiles use time instead of time2, so their move is visible. Child 5
            // fills player slot 12 and child 4 fills NPC slot 12, completing 13 tiles per side.
            Transform trans = childs[5];
            MoveToPlayerPos(trans, 12, time);
            yield return new WaitForSeconds(time);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
            trans = childs[4];
            MoveToNPCPos(trans, 12, time);
        }
        yield return new WaitForSeconds(time);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        yield return new WaitForSeconds(0.1f);
        {
            // Position and scale of the remaining stack tween in parallel over the same duration,
            // so one wait covers both.
            Tween myTween = m_Remain.DOLocalMove(new Vector3(186, 20), time);
            myTween.SetEase(Ease.Linear);
            myTween = m_Remain.DOScale(0.3443219f, time);
            myTween.SetEase(Ease.Linear);
            yield return new WaitForSeconds(time);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Deal, false, 0f, 0.8f);
        // Holds half a second after the last sound before the coroutine finishes.
        yield return new WaitForSeconds(0.5f);
    }
    /// <summary>
    /// SetParent keeps the world position by default, so the tile starts where the lift left it and
    /// slides to its slot. With time 0 it jumps straight there. Example: index 12 gives local x =
    /// 12 * 93 = 1116, and the scale returns to 1.
    /// </summary>
    void MoveToPlayerPos(Transform trans,int index,float time)
    {
        trans.SetParent(playerPos);
        Tween myTween = trans.DOLocalMove(new Vector3(index * m_MahjongWidth, 0), time);
        myTween.SetEase(Ease.Linear);
        myTween = trans.DOScale(1, time);
        myTween.SetEase(Ease.Linear);
    }
    /// <summary>
    /// Mirror of MoveToPlayerPos with negative x. Example: index 12 gives local x = -1116.
    /// </summary>
    void MoveToNPCPos(Transform trans, int index, float time)
    {
        trans.SetParent(npcPos);
        Tween myTween = trans.DOLocalMove(new Vector3(-index * m_MahjongWidth, 0), time);
        myTween.SetEase(Ease.Linear);
        myTween = trans.DOScale(1, time);
        myTween.SetEase(Ease.Linear);
    }
}
