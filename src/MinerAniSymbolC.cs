/*
 * Plays a timed effect for a symbol id. It hides every object in mAniObj, then activates one
 * chosen by id for disableTime seconds through a coroutine. Ids 1 to 4 map in reverse to
 * mAniObj[4] to mAniObj[1]. Ids 5 to 11 share mAniObj[0] and first set its image from mNormalImg.
 * Ids 12, 13 and any other value only hide. While isPlay is set and a follow target was given,
 * Update keeps this object at the target's position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MinerAniSymbolC : MonoBehaviour {
    public Sprite[] mNormalImg;
    public GameObject[]  mAniObj;
    public Image mNormalImgObj;
    public bool isPlay;
    GameObject mFollowobj;

    public MinerAniSymbolC()
    {

    }

    /// <summary>
    /// mFollowobj is replaced even for ids that play nothing. For example, id 3 activates
    /// mAniObj[2].
    /// </summary>
    public void SetSymbolPlay(int symbolId,GameObject obj = null, float disableTime = 1.1f)
    {
        
        mFollowobj = obj;
        foreach (GameObject Aobj in mAniObj)
        {
            GameObjectUtil.SetGobjActive(Aobj,false);
        }
        switch (symbolId)
        {
            case 1:
                StartCoroutine(AutoCloseObj(mAniObj[4], disableTime));
                break;
            case 2:
                StartCoroutine(AutoCloseObj(mAniObj[3], disableTime));
                break;
            case 3:
                StartCoroutine(AutoCloseObj(mAniObj[2], disableTime));
                break;
            case 4:
                StartCoroutine(AutoCloseObj(mAniObj[1], disableTime));
                break;
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
                SetNormalSymbol(symbolId);
                StartCoroutine(AutoCloseObj(mAniObj[0], disableTime));
                break;
            case 12:
                break;
            case 13:
                break;

        }
    }

    /// <summary>
    /// The sprite index is 11 − symbolId: id 8 uses mNormalImg[3] and id 5 uses mNormalImg[6], so
    /// mNormalImg needs at least 7 entries.
    /// </summary>
    void SetNormalSymbol(int symbolId)
    {
        switch (symbolId)
        {
            case 5:
                mNormalImgObj.sprite = mNormalImg[6];
                break;
            case 6:
                mNormalImgObj.sprite = mNormalImg[5];
                break;
            case 7:
                mNormalImgObj.sprite = mNormalImg[4];
                break;
            case 8:
                mNormalImgObj.sprite = mNormalImg[3];
                break;
            case 9:
                mNormalImgObj.sprite = mNormalImg[2];
                break;
            case 10:
                mNormalImgObj.sprite = mNormalImg[1];
                break;
            case 11:
                mNormalImgObj.sprite = mNormalImg[0];
                break;

        }
    }

    IEnumerator AutoCloseObj(GameObject obj, float disableTime)
    {
        isPlay = true;
        GameObjectUtil.SetGobjActive(obj,true);
        // WaitForSeconds counts scaled time, so slowing or pausing Time.timeScale stretches the
        // effect.
        yield return new WaitForSeconds(disableTime);
        isPlay = false;
        GameObjectUtil.SetGobjActive(obj, false);
        
    }

    void Update()
    {
        
            // This copies the target's world position every frame only while an effect is marked
            // as playing.
            if (mFollowobj != null && isPlay)
            {
            gameObject.transform.position = mFollowobj.transform.position;
        }
        
    }
}
