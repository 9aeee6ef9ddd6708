/*
 * Drives a dog's animation state. Each public method makes this object active and writes one fixed
 * number into the index of the GearsSpine entry chosen by dogID: SymbolWin 0, Sleep 1, Select 2,
 * Idle 3, Dig 4, Run 5, Jump 6, Dance 7, Die 8.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
public class DoggySpine : MonoBehaviour
{
    /// <summary>
    /// This value is set from outside and must be a valid index into dogs before any state method
    /// is called, or the next call throws IndexOutOfRangeException.
    /// </summary>
    public int dogID { get; set; }
    [SerializeField]
    private SkeletonGraphic skeletonGraphic;

    public GearsSpine[] dogs;

    public void SymbolWin()
    {
        dogs[dogID].index = 0;
        gameObject.SetActive(true);
    }
    public void Sleep()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 1;
    }

    public void Select()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 2;
    }
    public void Idle()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 3;
    }

    public void Dig()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 4;
    }

    public void Run()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 5;
    }

    public void Jump()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 6;
    }
    public void Dance()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 7;
    }
    public void Die()
    {
        gameObject.SetActive(true);

        dogs[dogID].index = 8;
    }
}
