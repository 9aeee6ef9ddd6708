/*
 * On entering an Animator state, plays the named Spine animation on track 0 of the
 * SkeletonAnimation beside the Animator. It then publishes the track entry, the animation name,
 * the audio data and the Spine state through GlobalManager's static members.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

/// <summary>
/// Spine 播放動畫
/// <para>註：加入此腳本才可應用音樂，此腳本為核心</para>
/// </summary>
public class SpineGetAnimation : StateMachineBehaviour
{
    public string animationname;

    public PachinSlotAudioData m_AudioData;
    public int m_AudioID;
    public int m_StopID;
    public int m_AudioType;

    private SkeletonAnimation m_SkeAnim;

    /// <summary>播放速度</summary>
    public float speed = 1f;

    /// <summary>是否迴圈</summary>
    public bool m_IsLoop = true; //default is true

    /// <summary>哪個索引致使用此方法，初始為 -1</summary>
    private int m_MyIndex = -1;


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_SkeAnim == null)
            m_SkeAnim = ((Animator)animator).GetComponent<SkeletonAnimation>();

        TrackEntry entry = m_SkeAnim.AnimationState.SetAnimation(0, animationname, m_IsLoop);
        entry.timeScale = speed;
        // A zero mix makes the switch instant, with no crossfade from the previous animation.
        entry.MixDuration = 0;


        GlobalManager.m_TrackEntry = entry;
        GlobalManager.m_NowSpineName = animationname;


        GlobalManager.m_AudioData = m_AudioData;
        // This state's IDs overwrite those on the shared audio data at each entry.
        GlobalManager.m_AudioData.AudioID = m_AudioID;
        GlobalManager.m_AudioData.StopID = m_StopID;
        GlobalManager.m_AudioData.AudioType = m_AudioType;

        GlobalManager.SetSpineState(m_SkeAnim.state);
    }

    public void ResetAudioData()
    {
        m_AudioID = 0;
        m_StopID = 0;
        m_AudioType = 0;
    }

}
