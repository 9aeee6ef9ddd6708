/*
 * Watches a score Text while detection is on and works out its big win tier each frame, so a
 * counting-up score sets off each tier's effect as it is reached. StartDetectBigWinType must run
 * first: it picks up the Text and clears the four played flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class HalloweenBigWinFlash : MonoBehaviour
{

    public bool IsDetecting;

    Text m_textScore;

    bool m_bBigWinHasPlay;
    bool m_bSuperWinHasPlay;
    bool m_bMegaWinHasPlay;
    bool m_bEpicWinHasPlay;

    public void StartDetectBigWinType() {
        m_textScore = GetComponent<Text>();
        m_bBigWinHasPlay = false;
        m_bSuperWinHasPlay = false;
        m_bMegaWinHasPlay = false;
        m_bEpicWinHasPlay = false;
        IsDetecting = true;
    }

    public void StopDetect() {
        IsDetecting = false;
    }

    void Start()
    {
      
    }

    void Update()
    {
        if (IsDetecting && m_textScore != null)
        {
            bool hasPlay = false;
            float fScore = 0f;
            // Text that does not parse leaves fScore at 0.
            float.TryParse(m_textScore.text, out fScore);
            BigWinType type = HalloweenController.Instance.BigWinGetType(fScore);
            switch (type)
            {
                // Each case reads its tier flag and then sets it, so only the first frame at a
                // tier plays it. NONE counts as already played.
                case BigWinType.BIG_WIN:   hasPlay = m_bBigWinHasPlay; m_bBigWinHasPlay = true;   break;
                case BigWinType.SUPER_WIN: hasPlay = m_bSuperWinHasPlay; m_bSuperWinHasPlay = true; break;
                case BigWinType.MEGA_WIN:  hasPlay = m_bMegaWinHasPlay; m_bMegaWinHasPlay = true;  break;
                case BigWinType.EPIC_WIN:  hasPlay = m_bEpicWinHasPlay; m_bEpicWinHasPlay = true;  break;
                case BigWinType.NONE:      hasPlay = true; break;
                default: break;
            }
            if (!hasPlay)
            {
                // The tier's effect plays after the delay that BigWinSwitch returns.
                float delay = HalloweenController.Instance.BigWinSwitch();
                TimerManager.instance.addEvent(delay, (x) => 
                {
                    HalloweenController.Instance.BigWinPlayByType(type);
                });
            }
        }
    }
}
