/*
 * Runs a pick-a-box bonus round: up to 15 boxes are opened one at a time, each pick sent to the
 * server and its reply shown on that box. A pick is locked by isSend and BoxMask from ClickEvent
 * until Server_Response, so only one request is ever in flight. BonusPlay waits until 15 picks are
 * done or a box of type 1 sets isEnd, then shows the summed total. Auto play feeds ClickEvent
 * itself and keeps BoxMask on throughout.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SangoBallGamemain : MonoBehaviour
{
    public Sango_Ball_Box[] Boxs;
    public Text m_bonusaccumulate_text;

    private int m_selectcount = 0;
    private int Temp_BoxIndex = 0;
    public bool isEnd = false;

    public GameObject Bonus_Ball_End;
    public Text ScoreText;
    public Text TotalText;
    public Image BoxMask;

    public long m_nowtotalscore = 0;

    private bool isSend = false;
    private bool isAutoPlay = false;

    /// <summary>
    /// Clears all round state and text on every enable, so the round starts fresh each time the
    /// object is shown.
    /// </summary>
    void OnEnable()
    {
        isAutoPlay = false;
        isEnd = false;
        m_selectcount = 0;
        m_nowtotalscore = 0;
        ScoreText.text = string.Empty;
        TotalText.text = string.Empty;
        m_bonusaccumulate_text.text = string.Empty;

        Bonus_Ball_End.SetActive(false);
        isSend = false;
        BoxMask.gameObject.SetActive(false);

        AudioManager.instance.BGM_Change(BGM.BGM_Sango_ball, 0.7f, true);
    }

    /// <summary>
    /// The caller drives this coroutine and gets control back about 1.5 s after the last pick plus
    /// 4 s of the end screen.
    /// </summary>
    public IEnumerator BonusPlay(System.Func<bool> autoPlayGetter)
    {
        isAutoPlay = false;
        if (autoPlayGetter.Invoke())
            StartCoroutine(AutoPlayClick());

        // Waits for either 15 answered picks or a box of type 1 whose Sango_Ball_Box.SetScore sets
        // isEnd.
        yield return new WaitWhile(() => { return m_selectcount < 15 && !isEnd; });

        yield return new WaitForSeconds(1.5f);

        Bonus_Ball_End.SetActive(true);
        m_bonusaccumulate_text.text = m_nowtotalscore.ToString();
        AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false, 0f, 0.8f);
        AudioManager.instance.EffectSound_Play(40050, 0.8f, false, 0f);

        yield return new WaitForSeconds(4f);
    }

    private IEnumerator AutoPlayClick()
    {
        isAutoPlay = true;
        BoxMask.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        // Picks boxes in order by using the pick count as the index: the first pick is box 0, the
        // second box 1, and so on.
        while (m_selectcount < 15 && !isEnd)
        {
            yield return new WaitForSeconds(0.5f);
            ClickEvent(m_selectcount);
            // Waits until Server_Response clears isSend before picking the next box.
            yield return new WaitWhile(() => { return isSend; });
            yield return new WaitForSeconds(1f);
        }
    }

    public void ClickEvent(int Index)
    {
        // Ignores clicks while a request is outstanding, so at most one reply is pending and
        // Temp_BoxIndex still names the box it belongs to.
        if (isSend)
            return;

        isSend = true;
        BoxMask.gameObject.SetActive(true);
        Temp_BoxIndex = Index;
        MessageHandler.instance.send(MessageTypeID.C_SGJS_BALL_SELECT_REQUEST, MessageTypeID.S_SGJS_BALL_SELECT_RESULT, Index, Server_Response);
    }

    void Server_Response(System.Object obj)
    {
        SSgjsBallSelectResult _result = obj as SSgjsBallSelectResult;
        if (_result == null)
            return;

        // Only counted once a reply of the expected type arrives; a null or mistyped reply leaves
        // isSend set.
        m_selectcount++;

        var sgballinfo = SGBasicBin.Instance.getBallSymbolList()[_result.getSymbolIndex()];
        Boxs[Temp_BoxIndex].SetScore(sgballinfo, _result.getScore());
        if (sgballinfo.getType() == 1) //如果是ENDBONUS不需再解鎖
            return;
        // The lock is released only for non-ending boxes; after a type 1 box, isSend stays true
        // and no further picks are sent.
        isSend = false;
        if (!isAutoPlay)
            BoxMask.gameObject.SetActive(false);
    }
}
