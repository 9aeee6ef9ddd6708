/*
 * Spins a sixteen-segment roulette wheel so it stops near the winning segment, and fills its
 * multiplier labels. setRoulette must run before Spin, since it stores the target angle m_Angle
 * that Spin adds after Round full turns. Spin chains three rotation tweens using the Start, Loop
 * and End curves, and yields for their total time plus one second.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Unity.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Holmes_Roulette : MonoBehaviour
{
    public Text[] m_Texts;

    public AnimationCurve curve;
    public AnimationCurve Start;
    public AnimationCurve Loop;
    public AnimationCurve End;
    public GameObject Effect;
    public int Round;
    public float Starttime;
    public float Looptime;
    public float Endtime;
    public float EndAngle;
    public float StartAngle;


    /// <summary>
    /// Centre angle of each segment; segments marked 13 in RangeOrder are wider and have no text
    /// label.
    /// </summary>
    int[] AngleOrder = new int[] { 0, -25, -45, -65, -90, -115, -135, -155, -180, -205, -225, -245, -270, -295, -315, -335 };
    int[] RangeOrder = new int[] { 13 ,8,8,8,13,8,8,8,13,8,8,8,13,8,8,8 };
    float m_Angle;
    float range;
    int Temp_TextNum;


    public void setRoulette(List<string> list, int BingoIDX,int BetMoney)
    {
        this.gameObject.transform.DOKill();
        this.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);


        // Random.Range on ints excludes the upper bound. For BingoIDX 1 it picks -33 to -18,
        // giving a target of -327 to -342.
        int _angle = -360 - UnityEngine.Random.Range(AngleOrder[BingoIDX] - RangeOrder[BingoIDX], AngleOrder[BingoIDX] + RangeOrder[BingoIDX]);

        Effect.transform.localEulerAngles = new Vector3(0, 0, AngleOrder[BingoIDX]);
        m_Angle = _angle;
        
        setText(list, BetMoney);
        
    }
    
    /// <summary>
    /// Indexes 0, 4, 8 and 12 are skipped, so up to twelve labels are filled. Division is integer,
    /// e.g. 500 with BetMoney 100 gives X5. list may hold at most sixteen entries, and BetMoney
    /// must not be zero.
    /// </summary>
    void setText(List<string> list,int BetMoney)
    {
        int Order = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (RangeOrder[i] == 13)
            {
                continue;
            }
            int Score = int.Parse(list[i]) / BetMoney;
            
            m_Texts[Order].text = "X" + Score.ToString();
            Order += 1;
        }
    }
    
    public IEnumerator Spin()
    {
        float _range = (((-360) * Round) + m_Angle);
        float time = Starttime + Looptime + Endtime;

        AudioManager.instance.EffectSound_Play(180006, 0.4f,false, 0);
        this.gameObject.transform.DOLocalRotate(new Vector3(0, 0, -180), Starttime, RotateMode.LocalAxisAdd).SetEase(Start).OnComplete(() => {
            this.gameObject.transform.DOLocalRotate(new Vector3(0, 0, _range), Looptime, RotateMode.LocalAxisAdd).SetEase(Loop).OnComplete(() => {
                // Reads the angle reached after the loop tween and takes its gap to 360, then the
                // final tween adds one more full turn. For example, z of 213 gives -147 and a
                // final move of -507.
                float _endRange = -(360 - this.gameObject.transform.localEulerAngles.z);
                Debug.Log(_endRange);
                this.gameObject.transform.DOLocalRotate(new Vector3(0, 0, _endRange - 360), Endtime, RotateMode.LocalAxisAdd).SetEase(End).OnComplete(()=> {
                    AudioManager.instance.EffectSound_Stop(180006);
                    AudioManager.instance.EffectSound_Play(180020, 0.8f, false, 0);
                });
            });
        });

        // Waits on the summed durations, not on the tweens actually finishing.
        yield return new WaitForSeconds(time + 1f);
    }

}
