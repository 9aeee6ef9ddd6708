/*
 * Runs a rolling animation on the super symbol image. RandomSymbol shows RunRound random symbols
 * spaced RunTime / RunRound seconds apart, then settles on the requested symbol; with the defaults
 * that is 18 steps of 6 / 18, about 0.33 seconds each.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Elf_SuperSymbol : MonoBehaviour
{
    public ElfSlotMachine slotMachine;
    public ElfGamemain gameMain;
    public Animator animator;
    public Image m_Image;
    public Image m_Image_1;
    public float RunTime = 6f;
    public int RunRound = 18;
    private int TempNum;
    private int Temp_superSymbolID;

    public IEnumerator RandomSymbol(int superSymbolID)
    {
       
        int Round = RunRound;
        AudioManager.instance.EffectSound_Play(200012, 0.8f, false,0f);
        Temp_superSymbolID = superSymbolID;
        while (Round > 0)
        {
            // On the last step the random pick also avoids the target, so the final assignment
            // below always shows a different index.
            RandomSuperSymbol(Round <= 1);
            AudioManager.instance.EffectSound_Play(200012, 0.8f, false, 0f);
            yield return new WaitForSeconds(RunTime / RunRound);
            Round--;
        }
        AudioManager.instance.EffectSound_Play(200012, 0.8f, false, 0f);
        m_Image.sprite = slotMachine.symbols[superSymbolID];

    }

    void RandomSuperSymbol(bool isfinal)
    {
       
        int num;
        // TempNum carries the last pick from one step to the next, so two picks in a row never
        // repeat.
        random(TempNum, isfinal, out num);
        TempNum = num;
        m_Image.sprite = slotMachine.symbols[num];

    }
    public void setSuper()
    {
       
        int num = gameMain.ChooseSymbolID;
        m_Image.sprite = slotMachine.symbols[num];

    }

    void random(int temp, bool isfinal, out int num)
    {
       
        int TempNum2 =0;
        while (temp == TempNum2 || TempNum2 == 0)
        {
            // Range with int bounds excludes the upper bound, so only indices 1 to Length - 2 can
            // appear; with 10 symbols that is 1 to 8. The loop repeats until a pick is non-zero,
            // differs from temp and, on the final step, differs from the target, so at least one
            // index in that range must meet all three.
            TempNum2 = UnityEngine.Random.Range(1, slotMachine.symbols.Length - 1);
            if (isfinal && TempNum2 == Temp_superSymbolID)
                TempNum2 = 0;
        }
        num = TempNum2;

    }

    private void OnEnable()
    {
        // Each time the object is enabled, it starts on a random symbol.
        RandomSuperSymbol(false);
    }
}
