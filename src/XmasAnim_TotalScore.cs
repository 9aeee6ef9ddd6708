using UnityEngine;
using UnityEngine.UI;

public class XmasAnim_TotalScore : MonoBehaviour
{
    public Animator total_animator;
    public Text scoreText;
    public Text scoreTextLight;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    
    /*播放計分譜面顯示畫面 && 更改Text*/
    public void PlayAnimation(string p_score)
    {
        // Both texts get the same string, so the plain text and the light text always match.
        scoreText.text = p_score;
        scoreTextLight.text = p_score;
        total_animator.gameObject.SetActive(true);
    }

    /*播放結束譜面顯示畫面動畫*/
    public void EndAnimation()
    {
        // End must be a trigger in total_animator's controller.
        total_animator.SetTrigger("End");
    }
}
