/*
 * Runs an energy meter capped at 13 cells and lights its cells one at a time. AddEnergy clamps the
 * request, starts a coroutine that activates inactive cells at 0.1 s intervals, and returns how
 * many seconds that lighting takes. ResetEnergy hides every cell, zeroes the count and sends the
 * game's free-game stage back to Elf.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XmasAnim_AddEnergy : MonoBehaviour
{
    public int nowEnergyCount = 0;
    public List<GameObject> energyList = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The return value is cells actually lit times 0.1 s. For example, with a count of 11 and a
    /// request of 4, 2 cells are lit, 0.2 is returned and the count becomes 15, since it grows by
    /// the full request. Any later call then hits the first branch and returns 0.
    /// </summary>
    public float AddEnergy(int p_count)
    {
        var _temp = 0;
        if (nowEnergyCount >= 13)
        {           
            Debug.Log("<color=yellow>Energy is Max</color>");
            return 0;
        }
        else if (nowEnergyCount + p_count > 13)
        {
            _temp = p_count - ((nowEnergyCount + p_count) - 13);
            StartCoroutine(IeAddEnergy(_temp));
            nowEnergyCount += p_count;
            return _temp * 0.1f;
        }
        else
        {
            StartCoroutine(IeAddEnergy(p_count));
            nowEnergyCount += p_count;
            return p_count * 0.1f;
        }
    }

    /// <summary>
    /// Each pass activates the first inactive cell and waits 0.1 s; if every cell is already
    /// active, the pass finds nothing and ends without waiting.
    /// </summary>
    IEnumerator IeAddEnergy(int p_count)
    {
        for (int i = 0; i < p_count; i++)
        {
            for (int index = 0; index < energyList.Count; index++)
            {
                if (!energyList[index].activeSelf)
                {
                    energyList[index].SetActive(true);
                    yield return new WaitForSeconds(0.1f);
                    break;
                }
            }
        }
    }

    public void ResetEnergy()
    {
        for (int i = 0; i < energyList.Count; i++)
        {
            energyList[i].SetActive(false);
        }
        nowEnergyCount = 0;
        XmasGameMain.instance.nowFreeGameStage = XmasFreeGameStage.Elf;
    }
}
