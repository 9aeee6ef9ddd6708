/*
 * Controls one legacy Animation clip named by Anim_Name. Stop freezes the clip and records its
 * time. ResumePlay continues from that time or from a given frame. OnComplete hides the object,
 * fires its callback, then destroys the object or rewinds it.
 */
using UnityEngine;

public class Poker_AnimEvent : MonoBehaviour
{
    public string Anim_Name = string.Empty;
    private Animation an;
    public bool endDestroy;

    public delegate void Event();
    public Event m_CompeleteEvent;
    public Event m_StopEvent;
    /// <summary>
    /// 取得自身的 Animation 元件
    /// </summary>
    public Animation mAnimation
    {
        get
        {
            if (an == null)
            {
                an = this.gameObject.GetComponent<Animation>();
            }
            return an;
        }
    }
    public float lastTime=0;
    /// <summary>
    /// 當動畫結束時缺省會調用的函式
    /// </summary>
    public void OnComplete()
    {

        // The object is deactivated before the callback runs.
        this.gameObject.SetActive(false);

        if (m_CompeleteEvent != null)
            m_CompeleteEvent();

        if (endDestroy)
        {
            Destroy(this.gameObject);
        }
        else
        {
                RestState();
            lastTime = 0;
        }
    }
    public void Stop()
    {

       if(Anim_Name!=string.Empty)
        lastTime = mAnimation[Anim_Name].time;
       // Enabling, sampling and disabling applies the pose at the clip's current time without
       // advancing it.
       mAnimation[Anim_Name].enabled = true;
       mAnimation.Sample();
       mAnimation[Anim_Name].enabled = false;
       mAnimation.Stop();

        

        if (m_StopEvent != null)
            m_StopEvent();
    }
    public void ClearEvent()
    {
        m_CompeleteEvent = null;
        m_StopEvent = null;
    }
    public void ResumePlay(int chipNum=-1)
    {
        if(chipNum==0)
         mAnimation[Anim_Name].time = 0;

        // -1 resumes from lastTime; any other value is a frame at 60 per second, so 30 gives 0.5
        // s.
        if(chipNum==-1)
       mAnimation[Anim_Name].time = lastTime;
        else
            mAnimation[Anim_Name].time = (float)chipNum / 60;
       mAnimation[Anim_Name].enabled=true;
       mAnimation.Sample();
       mAnimation[Anim_Name].enabled=false;
       mAnimation.Play(Anim_Name);
    }
    public void FilpSound()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Baccarat_cardflip, false, 0, 0.8f);
        
    }
    void RestState()
    {

        // Play, then rewind to 0 and sample, leaving the first frame shown.
        mAnimation.Play(Anim_Name);
        mAnimation[Anim_Name].time = 0;
        mAnimation[Anim_Name].enabled = true;
        mAnimation.Sample();
        mAnimation[Anim_Name].enabled = false;
    }
}
