/*
 * Picks a random number from 1 to 5 that is not among the excluded values, writes it as "+n" to
 * the label and returns it. When the label is missing it returns 1 without drawing.
 * Random.Range(0, 5) excludes 5, so adding 1 gives 1 to 5. Excluding 2 and 4 leaves 1, 3 or 5.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MinerDoorNumRandom : MonoBehaviour {
    public Text  mGameCountLab;


    public MinerDoorNumRandom()
    {

    }

    public int setRandTextCount(params int[] nosetnum)
    {
        List<int> setitem = new List<int>();
        if (nosetnum != null)
        {
            for (int i = 0; i < nosetnum.Length; i++)
            {
                setitem.Add(nosetnum[i]);
            }
        }

        if (mGameCountLab != null)
        {
            int random = Random.Range(0, 5) + 1;
            if (setitem.Contains(random))
            {
                // The loop ends only on a value not in the excluded list, so callers must leave at
                // least one of 1 to 5 free.
                while (setitem.Contains(random))
                {
                    random = Random.Range(0, 5) + 1;
                }
            }
            mGameCountLab.text = "+" + random.ToString();
            return random;
        }
        return 1;
    }

}
