using UnityEngine;

public class XmasAnim_BGBingoLight : MonoBehaviour
{
    //UI背景會打亮的地方
    public Animator bgBingoLight;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The trigger strings must match the bgBingoLight animator's parameters.
    /// </summary>
    public void PlayWinning()
    {
        bgBingoLight.SetTrigger("Winning");
    }

    public void PlayNormal()
    {
        bgBingoLight.SetTrigger("Breathe");
    }
}
