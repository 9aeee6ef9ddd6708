/*
 * Plays scatter effects over reel cells. Each listed cell has its reel image hidden and an
 * animator from the pool placed over it, and CloseScatter restores the images and deactivates the
 * animators. PlayScatter2 is a coroutine that does the same one cell at a time, then moves a
 * shared particle to local x 0 from a start point set by the cell's column.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Monster_Scatter : MonoBehaviour
{
    public Animator[] m_Animators; //scatter动画列表
    public Animator ScatterParticle; //stcatter2的粒子动画
    public MonsterLine LinesController;
    public MonsterSlotMachine SlotMachine; //轮盘脚本
    private List<Animator> PlayList = new List<Animator>();
    private List<Image> TempImageList = new List<Image>(); //scatter2播放时，临时显示图片的列表，在播放时隐藏轮盘原有的图片，结束后再显示

    public void ScatterPlay(List<int> symbolsIndex)
    {
        // The i-th animator serves the i-th cell, so m_Animators needs at least as many entries as
        // symbolsIndex.
        for (int i = 0; i < symbolsIndex.Count; i++)
        {
            var index = symbolsIndex[i];
            var baseParent = LinesController.getSymbolTransform(index);
            var image = SlotMachine.getTempImage(baseParent);

            if (image != null)
            {
                image.gameObject.SetActive(false);
                // Hidden images are collected so that CloseScatter can show them again.
                TempImageList.Add(image);
            }

            // Disabling before the move and enabling after restarts the animator. The brief
            // reparent centres it on the cell, and moving it back under this object keeps that
            // world position.
            m_Animators[i].gameObject.SetActive(false);
            m_Animators[i].gameObject.transform.SetParent(baseParent);
            m_Animators[i].gameObject.transform.localPosition = Vector3.zero;
            m_Animators[i].gameObject.transform.localScale = Vector3.one;
            m_Animators[i].gameObject.transform.SetParent(gameObject.transform);
            m_Animators[i].gameObject.SetActive(true);
        }

        AudioManager.instance.EffectSound_Play(210017, 0.8f);
    }

    public IEnumerator PlayScatter2(List<int> symbolsIndex)
    {
        ScatterParticle.gameObject.SetActive(true);
        for (int i = 0; i < symbolsIndex.Count; i++)
        {
            var index = symbolsIndex[i];
            var baseParent = LinesController.getSymbolTransform(index);
            var image = SlotMachine.getTempImage(baseParent);
            if (image != null)
            {
                image.gameObject.SetActive(false);
                TempImageList.Add(image);
            }

            m_Animators[i].gameObject.SetActive(false);
            m_Animators[i].gameObject.transform.SetParent(baseParent);
            m_Animators[i].gameObject.transform.localPosition = Vector3.zero;
            m_Animators[i].gameObject.transform.localScale = Vector3.one;
            m_Animators[i].gameObject.transform.SetParent(gameObject.transform);
            m_Animators[i].gameObject.SetActive(true);
            m_Animators[i].SetTrigger("scatter2");

            AudioManager.instance.EffectSound_Play(210014, 0.8f);
            yield return new WaitForSeconds(1.1f);

            // Cells are numbered three per column: index 7 gives column 2, row 1, so the particle
            // starts at x -304 and receives trigger "2".
            var _X = index / 3;
            var _Y = index % 3;
            ScatterParticle.gameObject.transform.localPosition = new Vector3(-(152 * (4 - _X)), 0, 0);
            ScatterParticle.SetTrigger((_Y + 1).ToString());
            ScatterParticle.gameObject.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.Linear);

            yield return new WaitForSeconds(0.2f);
        }
        // A final pause after the last cell, on top of the 1.3 seconds spent on each cell.
        yield return new WaitForSeconds(0.8f);
    }

    public void CloseScatter()
    {
        for (int i = 0; i < TempImageList.Count; i++)
        {
            TempImageList[i].gameObject.SetActive(true);
        }

        TempImageList.Clear();


        for (int i = 0; i < m_Animators.Length; i++)
        {
            if (m_Animators[i].gameObject.activeSelf)
                m_Animators[i].gameObject.SetActive(false);
        }
    }
}
