/*
 * Builds the normal, bonus and common slot arrays from the children of three containers, numbers
 * each slot, and then hands control to a state object through SetState. SetState carries game data
 * over from the outgoing state, or takes the inspector's GameData on the first call. It ends the
 * old state, passes the shared line objects, flash lines, shader and a fresh copy of ShowSymbol to
 * the new one, and calls Begin last. Init must run before spinning, because it fills flashLines
 * and sets m_UI, which the flash-star callback, ChangeBG, CheckBeforeStartSpin and OnDestroy all
 * read. ChangeBG swaps the background and restarts a single looping material-flash coroutine. The
 * autoplay checks read the current state's spin response.
 */
using System.Collections;
using System.Collections.Generic;
using UCSS;
using UnityEngine;
using UnityEngine.UI;

public class YzwzSlotMachine : MonoBehaviour
{
    /// <summary>
    /// Set only by Init; every member that reads it needs Init to have run first.
    /// </summary>
    private YzwzUI m_UI;

    public YzwzBonusUI bonusUI;
    public YzwzGameData GameData;
    public YzwzStateBase m_currentState;
    public Image m_bg_image;
    public Sprite[] m_bg_sprite;
    public GameObject m_Sword_Group;
    public GameObject m_King_Arthur;

    public RectTransform NormalObject;

    [SerializeField] private YzwzSlot[] m_NormalSlotList;

    /// <summary>
    /// A read while the field is null rebuilds and renumbers the list through InitNormalSlotList,
    /// so callers get numbered slots even before Init.
    /// </summary>
    public YzwzSlot[] NormalSlotList
    {
        get
        {
            if (m_NormalSlotList == null)
            {
                InitNormalSlotList();
            }

            return m_NormalSlotList;
        }
        set { m_NormalSlotList = value; }
    }

    public RectTransform BonusObject;

    [SerializeField] private YzwzSlot[] m_BonusSlotList;

    public YzwzSlot[] BonusSlotList
    {
        get
        {
            if (m_BonusSlotList == null)
            {
                InitBonusSlotList();
            }

            return m_BonusSlotList;
        }
        set { m_BonusSlotList = value; }
    }

    public RectTransform CommonObject;

    [SerializeField] private YzwzSlot[] m_CommonSlotList;

    public YzwzSlot[] CommonSlotList
    {
        get
        {
            if (m_CommonSlotList == null)
            {
                InitCommonSlotList();
            }

            return m_CommonSlotList;
        }
        set { m_CommonSlotList = value; }
    }

    public Material blur_mat;
    public GameObject lineGroup;
    public GameObject lineObj;
    public DrawLineData DrawLineData;
    public List<Vector3> ReferencePoints;
    public List<YzwzShowSymbol> ShowSymbol;

    public GameObject[] showResultLine;
    public List<FlashLine> flashLines;

    public Shader shader;

    public GameObject bonusGameOnPause_obj;
    public Text bonusGameOnPause_txt;

    public ShowInfoController showInfoController;

    public yzwzBonusShow bonusShow;

    private Coroutine m_flashCoroutine;

    /// <summary>
    /// Slots are numbered and flash lines gathered before SetState, so the new state's Begin sees
    /// initialized slots and a filled flashLines list.
    /// </summary>
    public void Init(YzwzUI p_ui, int[] p_answer)
    {
        m_UI = p_ui;

        InitNormalSlotList();

        InitBonusSlotList();

        InitCommonSlotList();

        InitShowLineResult();

        SetFlashStarFx_onCompleteCallback();

        SetState(new YzwzNormalState(this, p_ui), p_answer);
    }

    private void InitNormalSlotList()
    {
        // Falls back to a child named "NormalObject" when the field is unassigned. Only active
        // children are collected, unlike the bonus list.
        if (NormalObject == null)
        {
            NormalObject = gameObject.transform.Find("NormalObject") as RectTransform;
        }

        m_NormalSlotList = NormalObject.GetComponentsInChildren<YzwzSlot>();

        InitSlotList(m_NormalSlotList, 0, YZWZ_SMB.BONUS);
    }

    private void InitBonusSlotList()
    {
        if (BonusObject == null)
        {
            BonusObject = gameObject.transform.Find("BonusObject") as RectTransform;
        }

        // Passing true also collects inactive children, so bonus slots that are hidden at startup
        // are still found and numbered.
        m_BonusSlotList = BonusObject.GetComponentsInChildren<YzwzSlot>(true);

        InitSlotList(m_BonusSlotList, 0, YZWZ_SMB.BONUS);
    }

    private void InitCommonSlotList()
    {
        if (CommonObject == null)
        {
            CommonObject = gameObject.transform.Find("CommonObject") as RectTransform;
        }

        m_CommonSlotList = CommonObject.GetComponentsInChildren<YzwzSlot>();

        // Common slots are numbered from 8, so the third common slot gets index 10. They receive
        // YZWZ_SMB.NONE as their limit, where the other two lists pass BONUS.
        InitSlotList(m_CommonSlotList, 8, YZWZ_SMB.NONE);
    }

    /// <summary>
    /// AddRange appends to flashLines, so flash lines from each showResultLine object follow one
    /// another in array order. Calling this again would add them a second time.
    /// </summary>
    private void InitShowLineResult()
    {
        for (int i = 0; i < showResultLine.Length; i++)
        {
            flashLines.AddRange(new List<FlashLine>(showResultLine[i].GetComponentsInChildren<FlashLine>()));
        }
    }

    private void InitSlotList(YzwzSlot[] p_slotList, int startIndex, YZWZ_SMB p_limitSprite)
    {
        int cLen = p_slotList.Length;
        for (int i = 0; i < cLen; i++)
        {
            // Each slot's index is its array position plus startIndex.
            p_slotList[i].Init(i + startIndex, p_limitSprite);
        }
    }

    /// <summary>
    /// Does nothing when there is no info controller or the "FlashStarFx" child has no
    /// Animator_Event. The callback reads GameData.Score when the event fires, not when it is
    /// registered.
    /// </summary>
    private void SetFlashStarFx_onCompleteCallback()
    {
        if (showInfoController == null)
        {
            return;
        }

        Animator_Event fx = showInfoController.gameObject.transform.Find("FlashStarFx").GetComponent<Animator_Event>();
        if (fx == null)
        {
            return;
        }

        showInfoController.InitFX(fx, new Animator_Event.Event(() => { m_UI.SetScore(GameData.Score); }));
    }

    public void SetState(YzwzStateBase state, int[] initAnswer, SYZWZSpinResponse response = null)
    {
        if (m_currentState != null)
        {
            // Game data moves from the old state to the new one, so score and flags survive a
            // state change.
            state.GameData = m_currentState.GameData;
            m_currentState.End();
            m_currentState = null;
        }
        else
        {
            state.GameData = GameData;
        }

        state.SpinResponse = response;
        // Each state gets its own list, so it can reorder or drop entries without changing the
        // controller's ShowSymbol. The symbol objects themselves are shared.
        state.showSymbol = new List<YzwzShowSymbol>(ShowSymbol);
        state.m_lineGroup = lineGroup;
        state.m_lineObj = lineObj;
        // Unlike showSymbol, flashLines is the same list instance for every state.
        state.flashLines = flashLines;
        state.shader = shader;

        m_currentState = state;
        // Begin runs only after every field above has been assigned.
        m_currentState.Begin(initAnswer);
    }

    public void ChangeBG(int p_Idx)
    {
        // The sprite is swapped only when the index falls inside m_bg_sprite. The switch handles
        // only 0 and 1; any other index leaves both objects as they were.
        if (m_bg_image != null && m_bg_sprite != null && m_bg_sprite.Length > p_Idx)
        {
            m_bg_image.sprite = m_bg_sprite[p_Idx];
        }

        switch (p_Idx)
        {
            case 0:
                m_Sword_Group.SetActive(true);
                m_King_Arthur.SetActive(false);
                break;
            case 1:
                m_Sword_Group.SetActive(false);
                m_King_Arthur.SetActive(true);
                break;
        }

        // Stopping the previous loop matters because FlashSprite never ends on its own; without
        // this, every earlier loop would keep animating its material.
        if (m_flashCoroutine != null)
        {
            StopCoroutine(m_flashCoroutine);
        }

        m_flashCoroutine = StartCoroutine(FlashSprite(m_UI.flash_mat[p_Idx]));
    }

    /// <summary>
    /// Raises _moveOffset from 0 by the frame time until it passes 2, which takes about two
    /// seconds. It then resets the offset to 0 and waits a random 3 to 15 seconds before the next
    /// sweep, repeating until ChangeBG stops it.
    /// </summary>
    IEnumerator FlashSprite(Material p_mat)
    {
        float _offset = 0;
        float _rndTime = 0;
        while (true)
        {
            while (_offset <= 2)
            {
                p_mat.SetFloat("_moveOffset", _offset);
                _offset += Time.deltaTime;
                yield return null;
            }

            _offset = 0;
            p_mat.SetFloat("_moveOffset", _offset);
            _rndTime = Random.Range(3f, 15f);
            yield return new WaitForSeconds(_rndTime);
        }
    }

    /// <summary>
    /// With a pending score, AutoGetScore collects it first and then hands the bet to StartSpin.
    /// Without one, the pending money update is cleared and the spin starts at once.
    /// </summary>
    public void CheckBeforeStartSpin()
    {
        if (GameData.Score > 0)
        {
            StartCoroutine(m_currentState.AutoGetScore(m_currentState.StartSpin, GameData.BetCount));
        }
        else
        {
            m_UI.m_dataScoreMoneyUpdate = null;
            m_currentState.StartSpin(GameData.BetCount);
        }
    }

    /// <summary>
    /// Returns true only during autoplay when a coin or score limit is hit; it also shows the
    /// autoplay message.
    /// </summary>
    public bool CheckAutoPlayStopCondition()
    {
        if (GameData.IsAutoPlay && CheckAutoPlayCoin())
        {
            UIManager.instance.GetUI<MessageLineUI>(true).AutopPlayMessage(false);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Limits are checked in order and the first match returns true. The projected coins are the
    /// current coins plus this spin's score: for example, 1000 + 250 = 1250, which is over a limit
    /// of 1200, so play stops. All comparisons are strict. SpinResponse must be set and its score
    /// must parse as an integer.
    /// </summary>
    private bool CheckAutoPlayCoin()
    {
        if (GameData.AutoPlayData.isCoinOver && User.instance.userData.CurrentGainRateCoins +
            int.Parse(m_currentState.SpinResponse.getScore()) >
            GameData.AutoPlayData.valueCoinOver)
            return true;
        if (GameData.AutoPlayData.isCoinLess && User.instance.userData.CurrentGainRateCoins +
            int.Parse(m_currentState.SpinResponse.getScore()) <
            GameData.AutoPlayData.valueCoinLess)
            return true;
        if (GameData.AutoPlayData.isScoreover &&
            int.Parse(m_currentState.SpinResponse.getScore()) >
            GameData.AutoPlayData.valueScoreover)
            return true;
        return false;
    }

    private void ResetSlotMachine()
    {
    }

    /// <summary>
    /// Destroys the UI's introduction book together with this machine, which needs m_UI to be set.
    /// </summary>
    private void OnDestroy()
    {
        Destroy(m_UI.introductionBook.gameObject);
    }
}
