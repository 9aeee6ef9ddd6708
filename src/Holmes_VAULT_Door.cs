/*
 * A vault door that shows a multiplier when it opens. A click is ignored while gamemain.isClick is
 * set. Otherwise the door is marked as chosen, the click is passed to gamemain.DoorClick, and its
 * button is disabled. SetScore divides the score by ten for display, so 20 becomes "X2". It uses
 * the second text and effect, plus a sound, for the clicked door, and the first pair for the other
 * doors.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Holmes_VAULT_Door : MonoBehaviour
{
    public Holmes_VAULT gamemain;
    public Button m_Btn;
    public Text[] Score;
    public Image Choose;
    public Animator animator;
    public GameObject[] Effect;
    public void Reset()
    {
        Score[0].text = string.Empty;
        Score[1].text = string.Empty;
        m_Btn.gameObject.SetActive(true);
        Effect[0].SetActive(false);
        Effect[1].SetActive(false);
        Choose.gameObject.SetActive(false);
        // The button is made interactable again, which undoes the lock that Door_Click sets.
        m_Btn.interactable = true;
    }
    public void SetScore(long score, bool isClick = false)
    {
        float multiply = score * 0.1f;
        if (isClick)
        {
            Score[1].text = "X" + multiply;
            animator.SetTrigger("Open");
            InvokeAction.InvokeCoroutine(this, delegate
            {
                // The effect is turned off and then on again, so it restarts even if it is already
                // active.
                Effect[1].SetActive(false);
                Effect[1].SetActive(true);
                AudioManager.instance.EffectSound_Play(180018, 0.8f);
            }, 1f);
        }
        else
        {
            Score[0].text = "X" + multiply;
            animator.SetTrigger("Open");
            InvokeAction.InvokeCoroutine(this, delegate
            {
                Effect[0].SetActive(false);
                Effect[0].SetActive(true);
            }, 1f);
        }
    }
    public void Door_Click()
    {
        if (gamemain.isClick)
            return;
        Choose.gameObject.SetActive(true);
        gamemain.DoorClick(this);
        m_Btn.interactable = false;
    }
}
