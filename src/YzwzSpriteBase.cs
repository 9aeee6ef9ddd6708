/*
 * Plays a frame-by-frame sprite animation on a UI Image. Update counts up elapsed time and moves
 * to the next sprite once playSpeedRate seconds have gone by. Start sets that interval: a
 * non-custom component plays its whole list in about one second, while a custom one plays
 * OneSecondPlaySpriteCount sprites per second. PlaySpriteAnimation arms playback, and
 * StopSpriteAnimation shows a final frame and raises OnAnimationFinished. m_playRequested keeps
 * Start from cancelling a play request that was made before Start ran.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YzwzSpriteBase : MonoBehaviour
{
    public Action OnAnimationFinished;
    public Image image;
    public List<Sprite> spriteList = new List<Sprite>();
    public bool isCustom;
    [Header("一秒播放幾張圖")] public int OneSecondPlaySpriteCount = 12;
    public bool isStartAnimation;

    public int spriteIndex; // current sprite index
    public bool setLastIndex;
    public int spriteLastIndex;
    public bool disableImageOnStop;

    /// <summary>
    /// Seconds per frame. A non-custom component with 12 sprites gets 1/12, about 0.083 seconds; a
    /// custom one with OneSecondPlaySpriteCount set to 12 gets the same value.
    /// </summary>
    public float playSpeedRate; // time interval for change sprite

    private float changeSpriteTimeStamp; // timestamp record for change sprite
    /// <summary>
    /// Cached in Start, so Update's wraparound and the default final frame do not see sprites added
    /// later.
    /// </summary>
    private int spriteListCount; // record spriteList size

    [SerializeField] private bool m_isLoop;
    private bool m_playRequested; // set once PlaySpriteAnimation has been called

    public bool IsLoop
    {
        get { return m_isLoop; }
        set { m_isLoop = value; }
    }

    private void Start()
    {
        // Init
        if (image == null)
        {
            image = gameObject.GetComponent<Image>();
        }

        spriteListCount = spriteList.Count;

        // init in editor list
        if (isCustom == false)
        {
            if (!m_playRequested)
            {
                m_isLoop = false;
                isStartAnimation = false;
            }
            playSpeedRate = CalcuatePlaySpeedRate(spriteListCount);
        }
        else
        {
            playSpeedRate = CalcuatePlaySpeedRate(OneSecondPlaySpriteCount);
        }

        if (!m_playRequested)
        {
            spriteIndex = 0;
        }
    }

    // calcuate playSpeedRate = one / play sprite count
    private float CalcuatePlaySpeedRate(int spriteCount)
    {
        // An empty list gives one second per frame, whatever count is passed.
        if (spriteList.Count == 0)
        {
            return 1;
        }

        return 1f / spriteCount;
    }

    // methond: PlaySpriteAnimation
    // param: 
    //      loop: play loop
    public void PlaySpriteAnimation(int startIndex = -1, bool p_isLoop = false)
    {
        if (image == null || spriteList == null || spriteList.Count == 0)
        {
            return;
        }

        // A looping request keeps the current spriteIndex, so playback resumes where it was. A
        // one-shot request starts at startIndex, or at 0 for the default of -1.
        if (!p_isLoop)
        {
            spriteIndex = startIndex == -1 ? 0 : startIndex;
        }

        m_isLoop = p_isLoop;
        isStartAnimation = true;
        m_playRequested = true;
        // Starting the timer at the full interval makes the first Update show a frame at once
        // instead of waiting one interval.
        countDownTimer = playSpeedRate;
    }

    // methond: StopSpriteAnimation
    public void StopSpriteAnimation()
    {
        isStartAnimation = false;

        // A one-shot stop shows spriteLastIndex when setLastIndex is set, and otherwise the last
        // sprite. A looping stop keeps the current frame, wrapped by the modulo.
        if (!m_isLoop)
        {
            spriteIndex = setLastIndex ? spriteLastIndex : spriteListCount - 1;
        }

        image.sprite = spriteList[spriteIndex % spriteList.Count];

        if (OnAnimationFinished != null)
        {
            OnAnimationFinished();
        }
    }

    private float countDownTimer;

    private void Update()
    {
        if (!isStartAnimation)
        {
            return;
        }

        if (countDownTimer < playSpeedRate)
        {
            countDownTimer += Time.deltaTime;
        }
        else
        {
            countDownTimer = 0;

            image.sprite = spriteList[spriteIndex % spriteListCount];

            changeSpriteTimeStamp = Time.realtimeSinceStartup;
            spriteIndex++;

            // In a loop, spriteIndex keeps growing and the modulo picks the sprite, so this
            // equality holds only at the end of the first lap. The callback is cleared after that,
            // so it fires once per play request.
            if (spriteIndex == spriteListCount)
            {
                if (m_isLoop)
                {
                    if (OnAnimationFinished != null)
                    {
                        OnAnimationFinished();
                    }

                    OnAnimationFinished = null;
                }
                else
                {
                    StopSpriteAnimation();
                }
            }
        }
    }

    /// <summary>
    /// Stops playback, shows the first sprite and drops the callback. It needs image and at least
    /// one sprite.
    /// </summary>
    public void ResetSelf()
    {
        isStartAnimation = false;
        m_isLoop = false;
        spriteIndex = 0;
        image.sprite = spriteList[spriteIndex];
        OnAnimationFinished = null;
    }
}
