/*
 * Builds a scrolling picker of lobby music choices from the SystemMusic enum. Confirm passes the
 * selected value to SystemSettingUI.SetMusic, and every close path hides the panel and unregisters
 * its Esc handler. AddEsc registers that handler so Esc can close the panel. GetBgmBySystemMusic
 * maps each choice to a BGM track.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectMusicUI : MonoBehaviour {
    [SerializeField]
    private InfiniteScroll GridsScrollRect;
    [SerializeField]
    private Button ConfirmBtn;
    [SerializeField]
    private Button CancelBtn;
    [SerializeField]
    private Button CloseBtn;
    private void Awake()
    {
        var enums=System.Enum.GetValues(typeof(SystemMusic));
        EventListener.Get(CloseBtn.gameObject).Add(e=> {
            this.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(this.gameObject.GetComponent<SelectMusicUI>().Esc);
        }, EventTriggerType.PointerClick);
        // The list has two more items than there are choices. Item 0 and the last item get no
        // label, and choice i is written to item i + 1.
        GridsScrollRect.Init((ResourceCenter.instance.getResource("PopGridText", ".prefab", @"Prefabs/UI/") as GameObject).transform as RectTransform, enums.Length+2, enums.Length+2);
        GridsScrollRect.CreateItems();
        for (int i=0;i< enums.Length; ++i)
        {       
            var v=((SystemMusic)enums.GetValue(i)).GetStringValue();
            int StrID = 0;
            // A string value that is not a number leaves StrID at 0.
            int.TryParse(v, out StrID);
            GridsScrollRect.itemList[i+1].GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(StrID);
            GridsScrollRect.itemList[i + 1].sizeDelta = new Vector2(450, 50);
        }
        GridsScrollRect.OnCalculationDone += OnGridUpdate;
        // Fetched once in Awake and captured by the Confirm handler.
        var systemsetting = UIManager.instance.GetUI<SystemSettingUI>(true);
        EventListener.Get(ConfirmBtn).Add(e => { 
            var v = 0;
            // firstItemIndex is used directly as the choice index, and a value of 0 or below
            // selects the first choice.
            if (GridsScrollRect.firstItemIndex > 0)
            {
                v = GridsScrollRect.firstItemIndex;
            }
            systemsetting.SetMusic((SystemMusic)enums.GetValue(v));
        }, EventTriggerType.PointerClick);
        // A second listener on Confirm also closes the panel and removes the Esc handler.
        EventListener.Get(ConfirmBtn).Add(e => { this.gameObject.SetActive(false);HotKeyManager.Escmanger.Remove(this.gameObject.GetComponent<SelectMusicUI>().Esc); }, EventTriggerType.PointerClick);
        EventListener.Get(CancelBtn).Add(e => { this.gameObject.SetActive(false); HotKeyManager.Escmanger.Remove(this.gameObject.GetComponent<SelectMusicUI>().Esc); }, EventTriggerType.PointerClick);
    }
    private void OnGridUpdate()
    {
        Debuger.Log(GridsScrollRect.firstItemIndex);
    }

    public static BGM GetBgmBySystemMusic(SystemMusic systemMusic)
    {
        switch (systemMusic)
        {
            case SystemMusic.MU01:
                return BGM.Play_event_LobbyMU01;
            case SystemMusic.MU02:
                return BGM.Play_event_LobbyMU02;
            case SystemMusic.MU03:
                return BGM.Play_event_LobbyMU03;
            case SystemMusic.LOOP:
                return BGM.Lobby_MU_Circle;
            case SystemMusic.RANDOM:
                return BGM.Lobby_MU_Random;
            default:
                // Any unlisted value falls back to the looping track, the same one LOOP returns.
                return BGM.Lobby_MU_Circle;
        }
    }
    private void Esc()
    {
        // Unregisters itself, so the handler only stays registered while the panel is open.
        this.gameObject.SetActive(false); HotKeyManager.Escmanger.Remove(Esc);
    }
    public void AddEsc()
    {
        HotKeyManager.Escmanger.Add(Esc);
    }
}
