/*
 * Shows one big-explosion effect object chosen by level. Level 0 hides every entry. Levels 1 to 7
 * turn entry exLv − 1 off and then on, so an entry that is already active is re-enabled, and other
 * entries are left as they are. Levels beyond the array, or outside 0 to 7, do nothing.
 */
using UnityEngine;

public class MinerBigExplosiveContrl : MonoBehaviour {

    public GameObject[]  mBigExplosiveS;


    public MinerBigExplosiveContrl()
    {

    }

    public void SetExplosiveLv(int exLv)
    {
        switch (exLv)
        {
            case 0:
                foreach (GameObject Aobj in mBigExplosiveS)
                {
                    GameObjectUtil.SetGobjActive(Aobj, false);
                }
                break;
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                if (mBigExplosiveS != null && (exLv - 1) < mBigExplosiveS.Length)
                {
                    GameObjectUtil.SetGobjActive(mBigExplosiveS[exLv - 1], false);
                    GameObjectUtil.SetGobjActive(mBigExplosiveS[exLv - 1], true);

                }
                break;

        }
    }
}
