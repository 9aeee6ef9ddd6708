/*
 * Plays effect sounds and switches background music by audio id through AudioManager, logging any
 * exception thrown by the music lookup.
 */
using System;
using UnityEngine;

public class BoxingAnimationAudio : MonoBehaviour
{
    public void PlayAudio(int id)
    {
        AudioManager.instance.EffectSound_Play(id);
    }

    public void ChangeBGM(int id)
    {
        try
        {
            var info = AudioTable_AMFConfig.instance.getAudioItemData(id);
            // For example, "theme.ogg" becomes "theme", and the music changes only when that
            // differs from the current track.
            var bnm = info.getAudioName().Replace(".ogg", string.Empty);

            if (AudioManager.instance.getNowBGMState != bnm)
                AudioManager.instance.BGM_Change(id);
        }
        catch (Exception e)
        {
            Debuger.LogError(e.Message);
        }
    }
}
