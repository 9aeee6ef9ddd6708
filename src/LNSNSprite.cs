/*
 * Plays a frame-by-frame animation by swapping an Image's overrideSprite through a sprite list on
 * a timer. Start fixes the per-frame duration, PlaySpriteAnimation arms playback, and Update
 * advances one frame whenever the accumulated time reaches that duration. At the end of the list,
 * a non-looping run settles on a chosen final frame through StopSpriteAnimation and fires
 * OnAnimationFinished. A looping run fires the callback once and keeps cycling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LNSNSprite : MonoBehaviour
{
    /// <summary>
    /// Invoked each time a non-looping run stops, but at most once per play when looping, because
    /// Update clears it after the first full cycle.
    /// </summary>
    public Action OnAnimationFinished;
    public Image image;   //替換圖片的image
    public List<Sprite> spriteList = new List<Sprite>(); //放置要變化的圖片
    [Header("一秒播放幾張圖")]
    public int OneSecondPlaySpriteCount = 12;
    /// <summary>
    /// False makes the whole list play in one second; true uses OneSecondPlaySpriteCount frames per
    /// second instead.
    /// </summary>
    public bool isCustom;
    public bool IsLoop { get { return isLoop; } set { isLoop = value; } } //是否循環
    public bool isStartAnimation;  //是否播放中
    public int spriteIndex;  //目前顯示第幾張圖
    public bool setLastIndex; //結束時要變換指定圖
    public int spriteLastIndex;  //結束時要變換指定圖
    public bool disableImageOnStop; // 停止播放 停用image
    /// <summary>
    /// Seconds each frame stays on screen, computed in Start.
    /// </summary>
    public float playSpeedRate;  //執行速度
    private float changeSpriteTimeStamp; //要換新的圖片時間
    private int spriteListCount;  //圖片總數
    [SerializeField]
    private bool isLoop;
    [SerializeField]
    private int playCycle;
    /// <summary>
    /// Time since the last swap; it is primed to playSpeedRate so the first Update after a play
    /// request shows a frame at once.
    /// </summary>
    private float countDownTimer;
    /// <summary>
    /// Lets a PlaySpriteAnimation call that arrives before Start survive Start's reset of loop,
    /// playing and index state.
    /// </summary>
    private bool playRequested; //Start前已要求播放

    public bool isSwimDragon;

    private void Start()
    {
        if (image == null)
        {
            image = gameObject.GetComponent<Image>();
        }
        spriteListCount = spriteList.Count;

        if (!isCustom)
        {
            if (!playRequested)
            {
                isLoop = false;
                isStartAnimation = false;
            }
            // Example: 8 sprites gives 0.125 seconds per frame, so the whole list takes one
            // second.
            playSpeedRate = CalcuatePlaySpeedRate(spriteListCount);
        }
        else
        {
            // Example: OneSecondPlaySpriteCount of 12 gives about 0.083 seconds per frame,
            // whatever the list length.
            playSpeedRate = CalcuatePlaySpeedRate(OneSecondPlaySpriteCount);
        }
       
        if (!playRequested)
        {
            spriteIndex = 0;
        }
        else
        {
            // Primes the timer so the early-requested animation shows its first frame on the first
            // Update.
            countDownTimer = playSpeedRate;
        }
    }

    /// <summary>
    /// 計算速度 (總數除1)
    /// </summary>
    private float CalcuatePlaySpeedRate(int spriteCount)
    {
        // With an empty sprite list the rate falls back to one second per frame.
        if (spriteList.Count == 0)
        {
            return 1.0f;
        }
        return 1.0f / spriteCount;
    }

    /// <summary>
    /// 播放動畫，預設從第0張開始跑
    /// </summary>
    public void PlaySpriteAnimation(int startIndex = -1)
    {
        // Without an image or sprites the request is ignored and no play state changes.
        if (image == null || spriteList == null || spriteList.Count == 0)
        {
            return;
        }

        if (isSwimDragon)
        {
            image.enabled = true;
        }

        // The default -1 starts at frame 0; any other value is used as the index as given.
        spriteIndex = startIndex == -1 ? 0 : startIndex;
        isStartAnimation = true;
        playRequested = true;
        countDownTimer = playSpeedRate;
    }

    public void StopSpriteAnimation()
    {
        isStartAnimation = false;
        // Uses spriteListCount cached in Start, so with 8 sprites the resting frame is index 7,
        // unless setLastIndex selects spriteLastIndex.
        spriteIndex = setLastIndex ? spriteLastIndex : spriteListCount - 1;
        image.overrideSprite = spriteList[spriteIndex];

        if (isSwimDragon && disableImageOnStop)
        {
            image.enabled = false;
        }

        if (OnAnimationFinished == null)
        {
            return;
        }

        OnAnimationFinished.Invoke();
    }

    private void Update()
    {
        if (image == null || spriteList.Count == 0)
        {
            return;
        }

        if (isStartAnimation)
        {
            // Time accumulates across frames; at 0.1 seconds per frame and 60 fps, a swap happens
            // about every sixth Update.
            if (countDownTimer < playSpeedRate)
            {
                countDownTimer += Time.deltaTime;
                return;
            }
            else
            {
                countDownTimer = 0.0f;
                // The modulo wraps looping runs, since spriteIndex keeps growing past the list
                // length.
                image.overrideSprite = spriteList[spriteIndex % spriteListCount];
                changeSpriteTimeStamp = Time.realtimeSinceStartup;
                spriteIndex++;

                //每輪左上角圖片變換 及指定事件回傳
                if (spriteIndex == spriteListCount)
                {
                    if (isLoop) //是否循環          
                    {
                        if (OnAnimationFinished != null)
                        {
                            OnAnimationFinished.Invoke();
                        }
                        // Clearing makes the callback fire once per play; the equality check above
                        // is also true only once, because a looping index keeps increasing past
                        // the count.
                        OnAnimationFinished = null;
                    }
                    else
                    {
                        StopSpriteAnimation();
                    }
                }
            }

        }
    }

    /// <summary>
    /// Rewinds to frame 0 and drops loop mode, cycle count and callback, leaving the image on the
    /// first sprite.
    /// </summary>
    public void ResetSelf()
    {
        isStartAnimation = false;
        isLoop = false;
        spriteIndex = 0;
        playCycle = 0;
        image.overrideSprite = spriteList[spriteIndex];
        OnAnimationFinished = null;
    }
}
