/*
 * Plays the add-spins presentation for the three free-game characters. Each conversion method
 * shows a 2, 3 or 5 spins badge on that character's image, fires the character animator's "Start"
 * trigger and pulses the shared free-spin text animator with "Big". AddImpact fires only the
 * "normal" trigger on the animator that matches the given stage. The methods keep no state of
 * their own beyond the inspector references they drive.
 */
using UnityEngine;
using UnityEngine.UI;

public class XmasAnim_Add : MonoBehaviour
{
    public Animator addAnimator_Elf;
    public Animator addAnimator_Elk;
    public Animator addAnimator_SnowMan;
    public Image elfSpins_Image;
    public Image elkSpins_Image;
    public Image snowmanSpins_Image;
    /// <summary>
    /// The three badge sprites are shared by all three characters; only the Image that receives
    /// them differs.
    /// </summary>
    public Sprite _2_Spins_Sprite;
    public Sprite _3_Spins_Sprite;
    public Sprite _5_Spins_Sprite;
    public Animator freeSpinTextAnimator;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NormalElfChangeToWildElf(int p_addSpins)
    {
        // Only 2, 3 and 5 have a badge sprite. Any other count leaves the previously shown badge
        // in place, and the "Start" and "Big" triggers below still fire.
        switch (p_addSpins)
        {
            case 2://增加2次openSpin
                elfSpins_Image.sprite = _2_Spins_Sprite;
                break;

            case 3://增加3次openSpin
                elfSpins_Image.sprite = _3_Spins_Sprite;
                break;

            case 5://增加5次openSpin
                elfSpins_Image.sprite = _5_Spins_Sprite;
                break;
        }
        addAnimator_Elf.SetTrigger("Start");
        freeSpinTextAnimator.SetTrigger("Big");
    }


    /// <summary>
    /// Same flow as the elf method, applied to the elk badge image and the elk animator.
    /// </summary>
    public void NormalElkChangeToWildElk(int p_addSpins)
    {
        switch (p_addSpins)
        {
            case 2://增加2次openSpin
                elkSpins_Image.sprite = _2_Spins_Sprite;
                break;

            case 3://增加3次openSpin
                elkSpins_Image.sprite = _3_Spins_Sprite;
                break;

            case 5://增加5次openSpin
                elkSpins_Image.sprite = _5_Spins_Sprite;
                break;
        }
        addAnimator_Elk.SetTrigger("Start");
        freeSpinTextAnimator.SetTrigger("Big");
    }

    /// <summary>
    /// Same flow again, for the snowman badge image and the snowman animator.
    /// </summary>
    public void NormalSnowManChangeToWildSnowMan(int p_addSpins)
    {
        switch (p_addSpins)
        {
            case 2://增加2次openSpin
                snowmanSpins_Image.sprite = _2_Spins_Sprite;
                break;

            case 3://增加3次openSpin
                snowmanSpins_Image.sprite = _3_Spins_Sprite;
                break;

            case 5://增加5次openSpin
                snowmanSpins_Image.sprite = _5_Spins_Sprite;
                break;
        }
        addAnimator_SnowMan.SetTrigger("Start");
        freeSpinTextAnimator.SetTrigger("Big");
    }

    /// <summary>
    /// Plays the lighter "normal" reaction on one character, with no badge change and no free-spin
    /// text pulse; a stage value other than Elf, Elk or Snowman fires nothing.
    /// </summary>
    public void AddImpact(XmasFreeGameStage p_stage)
    {
        switch (p_stage)
        {
            case XmasFreeGameStage.Elf:
                addAnimator_Elf.SetTrigger("normal");
                break;

            case XmasFreeGameStage.Elk:
                addAnimator_Elk.SetTrigger("normal");
                break;

            case XmasFreeGameStage.Snowman:
                addAnimator_SnowMan.SetTrigger("normal");
                break;
        }
    }
}
