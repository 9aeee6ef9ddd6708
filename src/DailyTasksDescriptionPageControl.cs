/*
 * Shows a static description page on request and hides it when the background, the close button or
 * Esc is used.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyTasksDescriptionPageControl : MonoBehaviour
{
    [SerializeField]
    private Button BlockPage;

    [SerializeField]
    private Button CloseBtn;

    [SerializeField]
    private Text Text_Title;
    [SerializeField]
    private Text Text_Content;

    private void Awake()
    {
        // Hidden on creation; only InitDailyTasksDescriptionPage shows it.
        gameObject.SetActive(false);

        BlockPage.onClick.AddListener(closeDescriptionPage);
        CloseBtn.onClick.AddListener(closeDescriptionPage);
    }

    private void OnEnable()
    {
        // Esc closes the page only while it is enabled.
        HotKeyManager.Escmanger.Add(closeDescriptionPage);
    }

    private void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(closeDescriptionPage);
    }

    public void InitDailyTasksDescriptionPage()
    {
        gameObject.SetActive(true);
    }

    private void closeDescriptionPage()
    {
        Debuger.Log("Close DailyTasks DescriptionPage");
        gameObject.SetActive(false);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0, 0.8f);
    }
}
