/*
 * Shows an explosive meter in the UI as a fill bar plus a row of animators, one per stage.
 * SetExplosiveLineStage sets the bar from the stage number and then calls SetExplosiveStage, which
 * plays each animator according to where it sits relative to the current stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinerExplosiveBarControl : MonoBehaviour
{
    private int mNowLv;

    public GameObject[] mExplosiveObjS;
    public Image mExplosiveBar;
    public Animator[] mExplosiveAniS;


    /// <summary>
    /// setObj finds the children named "ExplosiveOpen" and "ExplosiveClose" under the given object;
    /// SetOpenOrClose only switches the open child on or off.
    /// </summary>
    public struct MinerExplosiveObjC 
    {
        public GameObject mainobj;
        public GameObject openobj;
        public GameObject closeobj;

        public void setObj(GameObject mainObj)
        {
            mainobj = mainObj; 
            if (mainobj != null)
            {
                openobj = GameObjectUtil.FindChildGameObjectByName(mainobj, "ExplosiveOpen");
                closeobj = GameObjectUtil.FindChildGameObjectByName(mainobj, "ExplosiveClose");
            }
        }


        public void SetOpenOrClose(bool openSwitch)
        {
            if (openSwitch == true)
            {
                GameObjectUtil.SetGobjActive(openobj, true);
            }
            else
            {
                GameObjectUtil.SetGobjActive(openobj, false);
            }
        }

    }

    MinerExplosiveObjC [] mMinerExplosiveObjC;


    void Start()
    {
    }

    public void SetExplosiveStage(int stageLv)
    {

        // Stage 0 sends "None" to every animator and returns before the restart below.
        if (stageLv == 0)
        {
            foreach (var v in mExplosiveAniS)
            {
                v.SetTrigger(("None"));
            }
            return;
        }

        // Turning each animator's object off and on again resets it before the new triggers.
        foreach (var v in mExplosiveAniS)
        {
            GameObjectUtil.SetGobjActive(v.gameObject, false);
            GameObjectUtil.SetGobjActive(v.gameObject, true);
        }

        // For stageLv 3, slots 0 and 1 get "Get" and slot 2 gets "Loop"; indices past the array
        // are skipped.
        for (int i=1; i< stageLv; i++)
        {
            if (i-1<mExplosiveAniS.Length)
            {
                mExplosiveAniS[i-1].SetTrigger(("Get"));
            }
        }
        if (stageLv > 0 && stageLv - 1 < mExplosiveAniS.Length)
        {
            mExplosiveAniS[stageLv - 1].SetTrigger(("Loop"));
        }
    }

    public void SetExplosiveLineStage(int stageLv)
    { 
        if (mMinerExplosiveObjC==null)
        {
            Start();
        }
       

        // A negative stage also passes the zero check in SetExplosiveStage, so it only restarts
        // the animators.
        if (stageLv<1)
        {
            mExplosiveBar.fillAmount = 0f;
            SetExplosiveStage(stageLv);
            
            return;
        }

        // Stage 1 gives 0 and stage 6 gives 1.0; Unity's Image clamps anything higher to a full
        // bar.
        float fillValue = (stageLv - 1) * 0.2f;
        mExplosiveBar.fillAmount = fillValue;
        SetExplosiveStage(stageLv);

    }
 

}
