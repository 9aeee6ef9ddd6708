/*
 * Plays a god's attack sequence that drops wild symbols onto a slot machine's reels. init must run
 * first: it caches the symbol positions that setWild later uses to place each wild. setWild runs
 * as a coroutine and calls ERLANAttack once at the start, and at most once more before the wilds
 * finish, then ends with ERLANOut. resetWild hides the wilds again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wukong_ERLAN : MonoBehaviour
{

    public WukongSlotMachine slotMachine;

    public GameObject[] wilds;

    public Animator God_G;
    public Animator God;

    public Animator God_G_Light;

    List<RectTransform> symbol_Transform = new List<RectTransform>();
    List<Vector3> symbol_Vector3 = new List<Vector3>();

    /// <summary>
    /// Hides the light effect, then records the world positions of three symbols per reel, reel by
    /// reel. Reel r, row j lands at r*3+j, so reel 1, row 2 is entry 5.
    /// </summary>
    public void init()
    {
        God_G_Light.gameObject.SetActive(false);

        if (symbol_Transform == null)
        {
            symbol_Transform = new List<RectTransform>();
        }

        if (symbol_Transform.Count <= 0)
        {

            for (int i = 0; i < slotMachine.Symbol.Length; i++)
            {
                for (int j = 0; j < 3; j++)
                {

                    Vector3 SymbolPos = slotMachine.Symbol[i][j].transform.position;
                    symbol_Vector3.Add(SymbolPos);
                }
            }
        }
    }






    /// <summary>
    /// The god's attack plays for one second before its light reacts. The first call only shows the
    /// light; later calls replay its Attack trigger.
    /// </summary>
    public IEnumerator ERLANAttack()
    {
        God.SetTrigger("Attack");
        yield return new WaitForSeconds(1);

        if (!God_G_Light.gameObject.activeSelf)
        {
            God_G_Light.gameObject.SetActive(true);
        }
        else
        {
            God_G_Light.SetTrigger("Attack");
        }
        AudioManager.instance.EffectSound_Play(230019, 0.8f);
    }

    public void ERLANOut()
    {
        God_G.SetTrigger("End");
    }


    /// <summary>
    /// Each entry of index is a flat symbol position from init, and the wild with the same list
    /// position is placed there. Entries beyond the wilds array are skipped.
    /// </summary>
    public IEnumerator setWild(List<int> index)
    {
        bool iswaitnext = false;
        float randomTime = 0;
        God_G.SetTrigger("Start");
        yield return new WaitForSeconds(1.5f);
        yield return ERLANAttack();

        for (int i = 0; i < index.Count; i++)
        {
            if (i < wilds.Length)
            {
                // The integer range excludes 2, so the second or third wild has an even chance of
                // a 1.5–2 second pause and a repeat attack.
                if (i == 1 || i == 2)
                {
                    int _Random = Random.Range(0, 2);
                    if (!iswaitnext)
                    {
                        iswaitnext = _Random == 0 ? true : false;
                        Debuger.LogError("iswaitnext : " + iswaitnext);
                        if (iswaitnext)
                        {
                            randomTime = Random.Range(1.5f, 2.0f);
                            yield return new WaitForSeconds(randomTime);
                            yield return ERLANAttack();
                        }
                    }
                }
                else if (i >= 3)
                {
                    // If no repeat attack has happened yet, the fourth wild always forces one
                    // after two seconds.
                    if (!iswaitnext)
                    {
                        iswaitnext = true;

                        yield return new WaitForSeconds(2.0f);
                        yield return ERLANAttack();
                    }
                }

                wilds[i].SetActive(true);
                wilds[i].transform.position = symbol_Vector3[index[i]];

                //Make another wild appear with a random interval
                randomTime = Random.Range(0.2f, 0.5f);

                yield return new WaitForSeconds(randomTime);
            }
        }

        yield return new WaitForSeconds(1);

        //The other wilds have appeared so we make the god stay a while before the end anim
        ERLANOut();
    }

    /// <summary>
    /// Hides every wild and its "Farm" child.
    /// </summary>
    public void resetWild()
    {

        for (int i = 0; i < wilds.Length; i++)
        {
            wilds[i].SetActive(false);

            wilds[i].transform.Find("Farm").gameObject.SetActive(false);
        }
    }
}
