/*
 * Shows the round-count picker as an overlay built on InfiniteScroll with AutoPlayPopGrid rows.
 * The first open looks up children, loads the row prefab and creates the rows; later opens only
 * reactivate it. While open, it holds an Escape handler and sets CloseEnter, and HideUI undoes
 * both. Confirm reports the chosen row's text through onChange.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AutoPlayPopUI : MonoBehaviour
{
    private const string m_AutoPlayPopGridPrefab = "AutoPlayPopGrid";
    private GameObject m_AutoPlayPopGrid;
    private GameObject m_Mask;
    private GameObject m_ConfirmBtn;
    private GameObject m_CancelBtn;
    private GameObject m_GridsContent;
    private InfiniteScroll m_GridScroll;
    private Text m_Title;
    /// <summary>
    /// Set by InitGrids, so the lookup and row creation run once.
    /// </summary>
    private bool m_Init_AutoRound;
    public Action<string> onChange;

    public void OpenAutoPlayPopUI()
    {
        if (!m_Init_AutoRound)
        {
            InitUI();
        }
        gameObject.SetActive(true);
        HotKeyManager.Escmanger.Add(Esc);
        HotKeyManager.CloseEnter = true;
    }

    private void InitUI()
    {
        m_Mask = transform.Find("Mask").gameObject;
        m_ConfirmBtn = transform.Find("ConfirmBtn").gameObject;
        m_CancelBtn = transform.Find("CancelBtn").gameObject;
        m_GridsContent = transform.Find("GridsScrollRect/Viewport/Content").gameObject;
        m_GridScroll = transform.Find("GridsScrollRect").GetComponent<InfiniteScroll>();
        m_AutoPlayPopGrid = ResourceCenter.instance.getResource(m_AutoPlayPopGridPrefab,".prefab","Prefabs/UI/") as GameObject;

        EventTriggerListener.Get(m_ConfirmBtn).onClick += ConfirmClick;
        ButtonEffectSoundListener.SetButtonSound(m_ConfirmBtn, EffectSound.UI_Close, EffectSound.None);

        EventTriggerListener.Get(m_CancelBtn).onClick += HideUI;
        ButtonEffectSoundListener.SetButtonSound(m_CancelBtn, EffectSound.UI_Close, EffectSound.None);

        // Clicking the mask or Cancel closes without calling onChange.
        EventTriggerListener.Get(m_Mask).onClick += HideUI;
        ButtonEffectSoundListener.SetButtonSound(m_Mask, EffectSound.UI_Close, EffectSound.None);

        InitGrids();
    }

    private void InitGrids()
    {
        m_GridScroll.Init(m_AutoPlayPopGrid.transform as RectTransform, 5, 10);
        CreateGrids();
        m_Init_AutoRound = true;
    }
    
    private void CreateGrids()
    {
        m_GridScroll.CreateItems();

        foreach (Transform tran in m_GridsContent.transform)
        {
            tran.GetComponent<AutoPlayPopGrid>().Init();
        }
    }

    private void Esc()
    {
        HideUI(null);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
    }

    public void HideUI(GameObject obj)
    {
        gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(Esc);
        HotKeyManager.CloseEnter = false;
    }

    public void ConfirmClick(GameObject obj)
    {
        HideUI(null);

        // The chosen value is the row after firstItem in itemList; its text goes to onChange,
        // which the controller wires to SetAutoRound.
        int index = m_GridScroll.itemList.IndexOf(m_GridScroll.firstItem);
        if (onChange != null)
        {
            onChange(m_GridScroll.itemList[index + 1].GetComponent<Text>().text);
        }
    }
}
