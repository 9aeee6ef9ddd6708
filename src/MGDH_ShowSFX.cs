/*
 * Plays the banner animation and sounds for meld, ready, win and ting announcements. Each request
 * activates the matching GameObject, plays the first clip of its animator, and schedules the
 * object to be hidden again after that clip's length. The hide delay is returned to callers so
 * they can wait before continuing.
 */
using UnityEngine;

public class MGDH_ShowSFX : MonoBehaviour
{
    public GameObject playerChow;
    public GameObject playerPong;
    public GameObject playerKong;
    public GameObject playerReady;
    public GameObject playerWin;
    public GameObject playerHasTingPai;
    public GameObject playerNotTingPai;


    public GameObject npcShotGun;
    public GameObject npcChow;
    public GameObject npcPong;
    public GameObject npcKong;
    public GameObject npcReady;
    public GameObject npcWin;
    public GameObject npcHasTingPai;
    public GameObject npcNotTingPai;

    #region [  ]

    /// <summary>
    /// Shows the fx and sound.
    /// </summary>
    /// <returns>The fx and sound.</returns>
    /// <param name="isPlayer">If set to <c>true</c> is player.</param>
    /// <param name="sfxType">Sfx type.</param>
    public float ShowSFXAndSound(bool isPlayer, MGDH_Controller.NameList sfxType)
    {
        GameObject obj = null;
        float wait = 1f;
        switch (sfxType)
        {
            case MGDH_Controller.NameList.CHOW:
                {
                    obj = isPlayer ? playerChow : null;
                    if (isPlayer)
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_Chi, false, 0.0f, 0.8f);
                    }
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Chi_A, false, 0.0f, 0.8f);
                    break;
                }
            case MGDH_Controller.NameList.PONG:
                {
                    obj = isPlayer ? playerPong : null;
                    if (isPlayer)
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_Pong, false, 0.0f, 0.8f);
                    }
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Pong_A, false, 0.0f, 0.8f);
                    break;
                }
            case MGDH_Controller.NameList.KONG:
            case MGDH_Controller.NameList.ADDKONG:
            case MGDH_Controller.NameList.HIDEKONG:
                {
                    obj = isPlayer ? playerKong : null;
                    if (isPlayer)
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_Kong, false, 0.0f, 0.8f);
                    }
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Kong_A, false, 0.0f, 0.8f);
                    break;
                }
            case MGDH_Controller.NameList.READY:
                {
                    obj = isPlayer ? playerReady : npcReady;
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_Ready, false, 0.0f, 0.8f);
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Ready_A, false, 0.0f, 0.8f);
                    break;
                }
            case MGDH_Controller.NameList.WIN:
                {
                    obj = isPlayer ? playerWin : npcWin;
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Win_Drawn, false, 0.0f, 0.8f);
                    break;
                }
            case MGDH_Controller.NameList.SHOTGUN:
                {
                    obj = (!isPlayer) ? null : npcShotGun;
                    if (isPlayer)
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_Gun, false, 0.0f, 0.8f);
                    }
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Win_Gun, false, 0.0f, 0.8f);
                    break;
                }
            // Unlisted types play nothing and, with obj left null, return 0.5.
            default:
                {
                    break;
                }
        }
        wait = ShowSFXCoroutine(obj, wait);
        return wait;
    }
    /// <summary>
    /// Shows one ting banner for each side, but only the player's result gets a voice line. sec is
    /// the hide delay unless the banner's animator supplies a clip length.
    /// </summary>
    public void ShowReadyOrNot(bool player, bool npc,float sec)
    {
        if (player)
        {
            ShowSFXCoroutine(playerHasTingPai,sec);
            AudioManager.instance.EffectSound_Play(EffectSound.Vo_Ready_A,false,0.0f,0.8f);
        }
        else
        {
            ShowSFXCoroutine(playerNotTingPai,sec);
            AudioManager.instance.EffectSound_Play(EffectSound.Vo_NoReady_A, false, 0.0f, 0.8f);
        }
        if (npc)
        {
            ShowSFXCoroutine(npcHasTingPai,sec);
        }
        else
        {
            ShowSFXCoroutine(npcNotTingPai,sec);
        }
    }

    #endregion
    
    /// <summary>
    /// Returns 0.5 without scheduling anything for a null object. If an animator controller exists,
    /// its first clip sets both the delay and the state name played, and the controller must have
    /// at least one clip or indexing throws. Without a controller an empty name is played and sec
    /// is kept.
    /// </summary>
    private float ShowSFXCoroutine(GameObject sfxType, float sec)
    {
        if (sfxType == null)
        {
            return 0.5f;
        }
        sfxType.SetActive(true);
        Animator ani = sfxType.GetComponentInChildren<Animator>();
        if (ani != null)
        {
            ani.enabled = true;
            var clips = ani.runtimeAnimatorController;
            string name = string.Empty;
            if (clips != null)
            {
                AnimationClip c = clips.animationClips[0];
                sec = c.length;
                name = c.name;
            }
            ani.Play(name);
        }

        // Schedules HideSFX with the banner as its argument, which deactivates it after sec.
        TimerManager.instance.addEvent(sec, HideSFX, 1, true, sfxType);

        return sec;
    }

    private void HideSFX(object obj)
    {
        (obj as GameObject).SetActive(false);
    }

}
