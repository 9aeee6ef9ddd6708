/*
 * Drives the girl character's Animator at an MGDH table. Start picks the grand-slam or the normal
 * girl by the controller's isDaManGuan flag, hides the other one and plays the standby animation.
 * SetPlayOnce plays a one-shot clip and uses TimerManager to return to standby once that clip's
 * length has passed.
 */
using UnityEngine;

public class MGDH_Animation : MonoBehaviour
{
    public enum AnimState
    {
        STANBY,
        CHOW,
        READY,
        WIN
    }

    public MGDH_Controller m_MGDHController;

    private Animator m_GirlAni;
    private GameObject m_Girl;
    private GameObject m_Girl_GrandSlam;

    void Start ()
    {
        m_Girl = transform.Find("Girl").gameObject;
        m_Girl_GrandSlam = transform.Find("Girl_GrandSlam").gameObject;
        // Only one of the two children stays active, and m_GirlAni points at its Animator; both
        // children must exist, or Find returns null and reading gameObject throws.
        if (m_MGDHController.InitInfo.isDaManGuan == true)
        {
            m_Girl.SetActive(false);
            m_GirlAni = m_Girl_GrandSlam.GetComponent<Animator>();
        }
        else
        {
            m_Girl_GrandSlam.SetActive(false);
            m_GirlAni = m_Girl.GetComponent<Animator>();
        }
        PlayStandbyAnimation(null);
    }

    public void SetPlayOnce(AnimState state)
    {
        switch (state)
        {
            case AnimState.CHOW:
                m_GirlAni.Play("Chow");
                RuntimeAnimatorController ac = m_GirlAni.runtimeAnimatorController;
                // Clip lengths are read at index 1, 2 and 3 for Chow, Ready and Win, so the
                // controller's clip order must match those states; STANBY has no case and does
                // nothing here.
                var normalDur = ac.animationClips[1].length;
                TimerManager.instance.addEvent(normalDur, PlayStandbyAnimation, 1, true);
                break;
            case AnimState.READY:
                m_GirlAni.Play("Ready");
                ac = m_GirlAni.runtimeAnimatorController;
                normalDur = ac.animationClips[2].length;
                TimerManager.instance.addEvent(normalDur, PlayStandbyAnimation, 1, true);
                break;
            case AnimState.WIN:
                m_GirlAni.Play("Win");
                ac = m_GirlAni.runtimeAnimatorController;
                normalDur = ac.animationClips[3].length;
                TimerManager.instance.addEvent(normalDur, PlayStandbyAnimation, 1, true);
                break;
        }
    }

    void PlayStandbyAnimation(object obj)
    {
        // Skips playing when no Animator is assigned or when it has been destroyed.
        if (m_GirlAni == null)
            return;
        m_GirlAni.Play("Standby");
    }
}
