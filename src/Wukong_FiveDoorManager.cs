/*
 * Runs a pick-a-door screen that leads into a free game. OnEnable resets the flags and fades the
 * doors in one by one. ChooseDoor then shows the round, stores the free-game type and either picks
 * the third door itself or starts a countdown. Click locks further picks, stops the countdown and
 * starts GameShow. GameShow reveals the card for the stored type, not for the door chosen, and
 * sets isEnd, which lets ChooseDoor finish. Callers can yield on ChooseDoor to wait for the whole
 * reveal.
 */
using DG.Tweening;
using Framework.Utilities;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static WukongGameMain;
public class WuKong_FiveDoorManager : MonoBehaviour
{
    [SerializeField]
    [Header("Doors")]
    public Button[] Doors;

    [SerializeField]
    public Text CountDown_Text;
    [SerializeField]

    public Text mid_Text;
    [SerializeField]

    public Text Round;
    [SerializeField]
    public Button SkipBtn;

    public Animator Card_B;
    public Animator Card_R;
    public Animator Card_G;
    public Animator Card_Y;
    public Animator Card_End;

    public GameObject mask;

    /// <summary>
    /// isClick stops a second pick once one is taken; isEnd ends the wait loop in ChooseDoor.
    /// InitDoor clears both each time the object is enabled.
    /// </summary>
    bool isClick;
    bool isEnd;

    WukongGameMain.FreeGameType GameType;

    Coroutine m_CountDown;
    Coroutine m_GameShow;

    /// <summary>
    /// Set by SkipClick, this cuts GameShow's hold time short. GameShow clears it at the start of
    /// each reveal.
    /// </summary>
    bool isSkip;


    /// <summary>
    /// Finishes only after GameShow sets isEnd. If nothing is clicked and no countdown runs out,
    /// the loop below waits forever.
    /// </summary>
    public IEnumerator ChooseDoor(WukongGameMain.FreeGameType gameType, bool isAuto, int round)
    {
        // The round number is put into a format string from the string table. A round of zero or
        // less clears the label.
        if (round > 0)
        {
            Round.text = string.Format(StringTable_AMFConfig.instance.GetString(60200595), round);
        }
        else
        {
            Round.text = string.Empty;

        }

        GameType = gameType;

        // In auto mode the mask is shown and the prompt hidden. After 1.5 s the third door's
        // onClick is fired, as if the player had pressed it.
        if (isAuto)
        {

            mask.SetActive(true);
            mid_Text.gameObject.SetActive(false);

            yield return new WaitForSeconds(1.5f);

            Doors[2].onClick.Invoke();

        }
        else
        {
            mask.SetActive(false);
            mid_Text.gameObject.SetActive(true);
            m_CountDown = StartCoroutine(CountDown());
        }

        while (!isEnd)
        {
            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// isClick is checked first, so a manual press and an automatic press of Doors[2] close
    /// together lead to only one reveal. The countdown is stopped so it can't fire the third door
    /// again later.
    /// </summary>
    public void Click(Button Btn)
    {
        if (isClick) return;
        isClick = true;
        AudioManager.instance.EffectSound_Play(WukongAudioConfig.SfxLibs.Magic, 0.8f);
        mid_Text.gameObject.SetActive(false);
        CloseAllBtn(Btn);
        CountDown_Text.text = string.Empty;
        if (m_CountDown != null)
        {
            StopCoroutine(m_CountDown);
        }
        m_GameShow = StartCoroutine(GameShow(Btn));

    }
    private void OnEnable()
    {
        StartCoroutine(InitDoor());
    }
    /// <summary>
    /// Each door's parent is switched off and on again, so its Animator starts over. Doors come in
    /// 0.1 s apart; with five doors that takes 0.5 s. They become clickable after another 1.5 s.
    /// </summary>
    IEnumerator InitDoor()
    {
        isClick = false;
        isEnd = false;
        AudioManager.instance.EffectSound_Play(WukongAudioConfig.SfxLibs.Collect, 0.8f);
        SkipBtn.gameObject.SetActive(false);
        Card_B.gameObject.SetActive(false);
        Card_R.gameObject.SetActive(false);
        Card_G.gameObject.SetActive(false);
        Card_Y.gameObject.SetActive(false);
        Card_End.gameObject.SetActive(false);
        for (int a = 0; a < Doors.Length; a++)
        {
            Doors[a].transform.parent.gameObject.SetActive(false);
            Doors[a].transform.parent.gameObject.SetActive(true);
            Doors[a].interactable = false;
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1.5f);
        for (int a = 0; a < Doors.Length; a++)
        {
            Doors[a].interactable = true;
        }

    }

    /// <summary>
    /// Counts down 15 one-second steps. The label stays empty until the count reaches 5, then shows
    /// 5, 4, 3, 2, 1, 0 with a tick sound. On timeout it clears the label and fires the third door.
    /// </summary>
    IEnumerator CountDown()
    {
        int time = 15;
        CountDown_Text.text = string.Empty;
        while (time > 0)
        {
            yield return new WaitForSeconds(1f);
            time--;
            if (time <= 5)
            {
                AudioManager.instance.EffectSound_Play(WukongAudioConfig.SfxLibs.Button, 0.8f);
                CountDown_Text.text = time.ToString();
            }
        }
        CountDown_Text.text = string.Empty;
        Doors[2].onClick.Invoke();
    }
    IEnumerator GameShow(Button btn)
    {
        // The card is held for 5 s by default. TANGSANZANG sets 3 s and hides the skip button, so
        // it can't be cut short from the UI.
        int time = 5;
        isSkip = false;
        // The 2.5 s pause lets the door animations started in CloseAllBtn play before the card and
        // the skip button appear.
        yield return new WaitForSeconds(2.5f);
        SkipBtn.gameObject.SetActive(true);

        switch (GameType)
        {
            case WukongGameMain.FreeGameType.KINGOFTOTA:
                Card_Y.gameObject.SetActive(true);
                AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.FreeGame_AliCard, 0.8f);

                break;
            case WukongGameMain.FreeGameType.FAIRY:
                Card_R.gameObject.SetActive(true);
                AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.FreeGame_SpirDeer, 0.8f);
                break;
            case WukongGameMain.FreeGameType.ERLAN:
                Card_G.gameObject.SetActive(true);
                AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.FreeGame_BettleKing, 0.8f);
                break;
            case WukongGameMain.FreeGameType.BODHI:
                Card_B.gameObject.SetActive(true);
                AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.FreeGame_BettlePrincess, 0.8f);
                break;
            case WukongGameMain.FreeGameType.TANGSANZANG:
                Card_End.gameObject.SetActive(true);
                SkipBtn.gameObject.SetActive(false);
                AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.FreeGame_TangSanZang, 0.8f);

                time = 3;

                break;
        }

        while (!isSkip && time > 0)
        {
            yield return new WaitForSeconds(1f);
            time--;
        }

        // The "End" triggers on the chosen door and on the shown card must match the card switch
        // above. isEnd is set last, so ChooseDoor returns only after the closing triggers are
        // sent.
        btn.transform.parent.GetComponent<Animator>().SetTrigger("End");
        SkipBtn.gameObject.SetActive(false);
        switch (GameType)
        { 
            case WukongGameMain.FreeGameType.KINGOFTOTA:
                Card_Y.SetTrigger("End");
                break;
            case WukongGameMain.FreeGameType.FAIRY:
                Card_R.SetTrigger("End");
                break;
            case WukongGameMain.FreeGameType.ERLAN:
                Card_G.SetTrigger("End");
                break;
            case WukongGameMain.FreeGameType.BODHI:
                Card_B.SetTrigger("End");
                break;
            case WukongGameMain.FreeGameType.TANGSANZANG:
                Card_End.SetTrigger("End");
                break;

        }
        isEnd = true;
    }


    /// <summary>
    /// The chosen door gets "AddSpeed" and every other door gets "End". All doors are made
    /// non-interactable.
    /// </summary>
    void CloseAllBtn(Button btn)
    {
        for (int a = 0; a < Doors.Length; a++)
        {
            if (btn == Doors[a])
            {
                Doors[a].transform.parent.GetComponent<Animator>().SetTrigger("AddSpeed");

            }
            else
            {
                Doors[a].transform.parent.GetComponent<Animator>().SetTrigger("End");

            }
            Doors[a].interactable = false;
        }
    }

    public void SkipClick()
    {
        isSkip = true;
    }
}
