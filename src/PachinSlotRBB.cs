/*
 * Shows a bonus round entry as a BB or RB title and a bar string of one bar per started hundred
 * rounds; FixedUpdate then blinks the bar when the count exceeds 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class PachinSlotRBB : MonoBehaviour {
	
    [SerializeField]
    private Text m_Title = null;
    [SerializeField]
    private Text m_Value = null;
	private int m_MyCnt  = 0;
	private int m_FlashCnt = 0;
    private bool m_Show = false;

    private string m_FullStringA = "▋▋▋▋▋▋▋▋▋▋";
    private string m_FullStringB = "▋▋▋▋▋▋▋▋▋";

	public void SetRBBData(PACHISLOTRBRound rbb){
        
		m_Title.text  = (rbb.getType() == PACHISLOTRBHistory.TYPE_BIG_BONUS) ? "BB" : "RB";
        m_Title.color = (rbb.getType() == PACHISLOTRBHistory.TYPE_BIG_BONUS) ? Color.red : Color.yellow;

        m_MyCnt = rbb.getRounds();

		int roundDisp = m_MyCnt;
        System.Text.StringBuilder stb = new System.Text.StringBuilder();
        // A bar is appended before each subtraction, so 250 rounds gives three bars, zero gives
        // one, and the loop caps at ten.
        for (int i = 0 ; i < 10 ; i++){
			stb.Append("▋");
            roundDisp -= 100;
            if (roundDisp <= 0) { break; }
        }
        m_Value.text = stb.ToString();
        m_Show = true;
        m_FlashCnt = 0;
    }

    private void FixedUpdate(){
        // Every 25 fixed steps the text toggles between the ten-bar and nine-bar strings, so the
        // last bar blinks.
        if (m_MyCnt > 1000) {
            m_FlashCnt++;
            if (m_FlashCnt >= 25) {
                m_Show = !m_Show;
                m_Value.text = m_Show ? m_FullStringA : m_FullStringB;
                m_FlashCnt = 0;
            }
        }
    }

    private void OnEnable(){
        m_Show = true;
        m_FlashCnt = 0;
	}
}
