/*
 * Builds a popup for choosing a game type. Awake collects the user's games with a nonzero icon and
 * fills an infinite scroll list with their display names. It then wires the close, confirm and
 * cancel buttons. Confirm passes the game type at the scroll's first item index to the player info
 * UI. Each close path hides the popup and removes the Esc handler that AddEsc registers with the
 * hotkey manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections.Generic;

public class SelectGameUI : MonoBehaviour
{
    public InfiniteScroll GridsScrollRect;
    public Button ConfirmBtn;
    public Button CancelBtn;
    void Awake()
    {

        Dictionary<string, GameTypeInfo> GameDictTable = BasicSetting_AMFConfig.instance.GetGameTypeTable();
        List<string> GameTypeList = new List<string>();
        foreach (SHallTypeData item in User.instance.GameList)
        {
            // Games with icon 0 are left out of the selectable list.
            if (item.getIcon() == 0)
                continue;
            GameTypeList.Add(item.getGameType());
        }



        EventListener.Get(transform.Find("CloseBtn").gameObject).Add((BaseEventData e) =>
       {
           gameObject.SetActive(false);
           HotKeyManager.Escmanger.Remove(gameObject.GetComponent<SelectGameUI>().Esc);
       }, EventTriggerType.PointerClick);

        GridsScrollRect.Init((ResourceCenter.instance.getResource("PopGridText", ".prefab", "Prefabs/UI/") as GameObject)
            .transform as RectTransform,
            GameTypeList.Count + 1,
            GameTypeList.Count + 2);
        GridsScrollRect.CreateItems();
        // Names fill items from index 1 onward, so item 0 gets no game name. For example, three
        // games fill items 1, 2 and 3.
        for (int i = 0; i < GameTypeList.Count; i++)
        {
            GridsScrollRect.itemList[i + 1].GetComponent<Text>().text
                = BasicSetting_AMFConfig.instance.GetGameName(GameTypeList[i]);
        }

        GridsScrollRect.OnCalculationDone += () =>
        {
            Debuger.Log(GridsScrollRect.firstItemIndex);
        };
        PlayerInfoUI UI = UIManager.instance.GetUI<PlayerInfoUI>(true);
        EventListener.Get(ConfirmBtn).Add((BaseEventData e) =>
        {
            int index = 0;
            // A zero or negative first index falls back to the first game type.
            if (GridsScrollRect.firstItemIndex > 0)
                index = GridsScrollRect.firstItemIndex;
            UI.SetSelectGame(GameTypeList[index]);
        }, EventTriggerType.PointerClick);
        EventListener.Get(ConfirmBtn).Add((BaseEventData e) =>
        {
            gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(gameObject.GetComponent<SelectGameUI>().Esc);
        }, EventTriggerType.PointerClick);
        EventListener.Get(CancelBtn).Add((BaseEventData e) =>
        {
            gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(gameObject.GetComponent<SelectGameUI>().Esc);
        }, EventTriggerType.PointerClick);
    }

    void Start()
    {

    }

    /// <summary>
    /// Hides the popup when Escape is handled and unregisters itself.
    /// </summary>
    void Esc()
    {
        gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(Esc);
    }
    public void AddEsc()
    {
        HotKeyManager.Escmanger.Add(Esc);
    }
}
