/*
 * Places scatter markers over slot symbols and later gathers them. setScatter parks the next free
 * marker at a symbol, and ScatterShow tweens the markers to this object's origin, waits Time
 * seconds and then hides them all.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class Elf_Scatters : MonoBehaviour {
    public ElfSlotMachine slotMachine;
    public GameObject[] Scatters;
    public float Time;
	
    public IEnumerator ScatterShow(List<int> scatterID)
    {
        // Moves the first scatterID.Count markers; that count must not exceed Scatters.Length.
        for(int i = 0; i < scatterID.Count; i++)
            Scatters[i].transform.DOLocalMove(Vector3.zero , Time);
        yield return new WaitForSeconds(Time);
        Reset();
    }

    public void setScatter(int scatterID)
    {
        for(int i = 0; i < Scatters.Length; i++)
        {
            // Already-placed markers are skipped; if every marker is active, nothing is placed.
            if(Scatters[i].activeSelf)
                continue;

            Scatters[i].SetActive(true);
            // Symbol number n maps to SymbolAnims[n / 3][n % 3], so 7 gives [2][1]. The marker is
            // put 2 units up in that symbol's local space and then reparented here with its world
            // position kept.
            Scatters[i].transform.SetParent(slotMachine.SymbolAnims[scatterID/3][scatterID%3].transform);
            Scatters[i].transform.localPosition = new Vector3(0, 2, 0);
            Scatters[i].transform.SetParent(this.gameObject.transform);
            break;
        }
    }

    public void Reset()
    {
        for(int i = 0; i < Scatters.Length; i++)
            Scatters[i].SetActive(false);
    }

}
