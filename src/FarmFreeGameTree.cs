/*
 * Runs the apple-tree free game. ShakeAppleTree shows a timed introduction and a countdown, then a
 * shaking phase where taps or AutoShake drop red and green apples, then sends the red count to the
 * server and shakes more until the server's stage count is reached. Shake decides, for each
 * inactive apple child, whether it appears red, green or not at all. Red apples are counted in
 * nowCount and capped by max. appleTimeList holds max random moments within shakeTime, and each
 * red apple is tied to the clock passing one of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;

public class FarmFreeGameTree : MonoBehaviour, IPointerClickHandler
{
    public Animator tree;
    public Animator monkey;
    public Transform apples;
    public GameObject introduction;
    public Text time;
    public Text count;
    public Text introductionTime;
    public Text countDown;
    public Button button;
    public Sprite red;
    public Sprite green;

    public int introductiontimeNormal = 15;
    public int introductiontimeAuto = 3;
    public int countdown = 3;
    /// <summary>
    /// Length of the shaking phase in seconds; shaketime counts down from this value to 0 during
    /// the phase.
    /// </summary>
    public float shakeTime = 5;
    /// <summary>
    /// Base chance for a green apple, divided by the number of apple children on every roll.
    /// </summary>
    public float greenProbability = 0.5f;
    /// <summary>
    /// Seconds between AutoShake calls in autoplay.
    /// </summary>
    public float autoShakeRate = 0.15f;
    public float clickPlus = 0.001f;
    /// <summary>
    /// Elapsed-time marks, refilled with max random values in [0, shakeTime) each round. A used
    /// mark is removed, so each mark gives at most one red apple.
    /// </summary>
    List<float> appleTimeList = new List<float>();
    float shaketime;
    bool isStart = false;
    int max;
    int nowCount;
    float clickCount;

    public Vector2[] applePositionRange;
    /// <summary>
    /// Taps shake only during the timed phase, and only outside autoplay, where AutoShake does the
    /// shaking.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isStart)
            return;
        if (isAutoplay)
            return;
        Shake(max);
    }
    int lastAttic = 1;
    /// <summary>
    /// Plays one of the effect ids 130017 to 130020 at random. It also picks a monkey trigger
    /// attic1 to attic4 that differs from the last one, so two shakes in a row never use the same
    /// trigger.
    /// </summary>
    void ShakeAnimation()
    {
        AudioManager.instance.EffectSound_Play(130017 + UnityEngine.Random.Range(0, 4), 0.8f);
        var newAttic = lastAttic;
        do
        {
            newAttic = (UnityEngine.Random.Range(1, 5));
        } while (newAttic == lastAttic);
        monkey.SetTrigger("attic" + (lastAttic = newAttic));
        tree.SetTrigger("Shake");
    }

    /// <summary>
    /// Elapsed time is shakeTime - shaketime. GetRate returns 1 when elapsed is within 0.2 s after
    /// an unused mark. Once past a mark, it can also return 1 with a small chance of
    /// greenProbability / childCount / marks left. In both cases the mark is removed.
    /// </summary>
    void Shake(int max)
    {
        ShakeAnimation();
        clickCount++;
        int targetCount = apples.childCount;
        Func<float> GetRate = () => 
        {
            for (int i = 0; i < appleTimeList.Count; i++)
            {
                if (shakeTime - shaketime > appleTimeList[i] && shakeTime - shaketime < appleTimeList[i] + 0.2f)
                {
                    appleTimeList.RemoveAt(i);
                    return 1;
                }
                else if (shakeTime - shaketime > appleTimeList[i] && UnityEngine.Random.Range(0,1f) < greenProbability / targetCount / appleTimeList.Count)
                {
                    appleTimeList.RemoveAt(i);
                    return 1;
                }
            }
            return 0;
        };
        foreach (Transform child in apples)
        {
            if (child.gameObject.activeSelf)
                continue;
            // There is no red chance while shaketime still equals shakeTime or once nowCount
            // reaches max, but the apple may still turn green. For example, with 10 children and
            // greenProbability 0.5, a non-red apple turns green with chance 0.05.
            float newRate = shaketime >= shakeTime || nowCount >= max ? 0 : GetRate();
            if (UnityEngine.Random.Range(0f, 1f) < newRate)
                child.GetComponent<Image>().sprite = red;
            else if (UnityEngine.Random.Range(0f, 1f) < greenProbability / targetCount)
                child.GetComponent<Image>().sprite = green;
            else
                continue;
            // Red apples reset their Text child and count toward nowCount, which is the value sent
            // to the server.
            if (child.GetComponent<Image>().sprite == red)
            {
                var text = child.Find("Text");
                text.localRotation.eulerAngles.Set(0, 0, 0);
                text.localPosition = Vector3.zero;
                nowCount++;
            }

            // Moves the apple to a random x inside one randomly chosen range and keeps its y.
            ApplePositionRandom(child.gameObject.GetComponent<Image>());

            child.gameObject.SetActive(true);
        }
    }

    bool isAutoplay;
    /// <summary>
    /// isStart stays false through the introduction and countdown, so taps are ignored. It is true
    /// only while the shake tween runs.
    /// </summary>
    public System.Collections.IEnumerator ShakeAppleTree(int max, string orderID, bool isAutoplay, Action<SFARMFreeSpinResponse> setResponse)
    {
        this.isAutoplay = isAutoplay;
        this.max = max;
        isStart = false;
        gameObject.SetActive(true);
        introduction.SetActive(true);
        countDown.gameObject.SetActive(false);
        time.gameObject.SetActive(false);
        appleTimeList.Clear();
        for (int i = 0; i < max; i++)
        {
            appleTimeList.Add(UnityEngine.Random.Range(0, shakeTime));
        }

        // The intro button kills the intro tween with completion, which skips the rest of the
        // introduction. The button is non-interactive in autoplay.
        Tweener tweener = null;
        button.interactable = !(isAutoplay);
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => 
        {
            tweener.Kill(true);
        });
        // Counts the introduction text down linearly from 15, or 3 in autoplay, to 0 over that
        // many seconds, using format string 6020005.
        yield return (tweener = DOTween.To(t => introductionTime.text = string.Format(StringTable_AMFConfig.instance.GetString(6020005), (int)t),
            isAutoplay ? introductiontimeAuto : introductiontimeNormal,
            0,
            isAutoplay ? introductiontimeAuto : introductiontimeNormal).SetEase(Ease.Linear)).Coroutine();

        introduction.SetActive(false);
        countDown.text = countdown.ToString();
        countDown.gameObject.SetActive(true);
        // Waits countdown seconds and plays one sound per second.
        for (int i = 0; i < countdown; i++)
        {
            AudioManager.instance.EffectSound_Play(20029, 0.8f);
            yield return new WaitForSeconds(1);
        }
        yield return new WaitForSeconds(0.2f);
        countDown.gameObject.SetActive(false);
        nowCount = 0;
        count.text = 0.ToString();
        time.gameObject.SetActive(true);
        isStart = true;
        if (isAutoplay)
            InvokeRepeating("AutoShake", autoShakeRate, autoShakeRate);
        // Reset before the tween so Shake's elapsed time starts at 0. The tween writes each value
        // into shaketime and shows it as 00.00.
        shaketime = shakeTime;
        yield return (tweener = DOTween.To(t => time.text = string.Format("{0:00.00}", shaketime = t), shakeTime, 0, shakeTime).SetEase(Ease.Linear)).Coroutine();
        // Autoplay shaking and taps stop before the result is sent.
        CancelInvoke("AutoShake");
        isStart = false;
        var request = new CFARMFreeSpinRequest
        {
            stages = nowCount,
            orderID = orderID,
            halltype = User.instance.GameType,
        };
        SFARMFreeSpinResponse response = null;
        MessageHandler.instance.send(MessageTypeID.C_FARM_FREE_SPIN_REQUEST, MessageTypeID.S_FARM_FREE_SPIN_RESPONSE, request,
        delegate (object output) { response = (SFARMFreeSpinResponse)output; });
        // Waits for the response with no timeout.
        yield return new WaitWhile(() => response == null);
        setResponse(response);

        // If the server's stage count is higher than the red apples shown, waits a second, then
        // shakes every 0.3 s with that count as the cap until nowCount reaches it.
        if (nowCount < response.getProcessStages())
        {
            yield return new WaitForSeconds(1);
        }

        while (nowCount < response.getProcessStages())
        {
            Shake(response.getProcessStages());
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);
    }

    public void AutoShake()
    {
        Shake(max);
    }

    public void ApplePositionRandom(Image image)
    {    
        var range = applePositionRange[UnityEngine.Random.Range(0, applePositionRange.Length)];
        float x = UnityEngine.Random.Range(range.x, range.y);
        image.rectTransform.anchoredPosition = new Vector2(x, image.rectTransform.anchoredPosition.y);
    }

    /// <summary>
    /// A red apple adds one to the count text, flashes it yellow at 1.5 scale and tweens it back.
    /// It then moves the apple's Text child under this object and shows it.
    /// </summary>
    public void OnApple(Image image)
    {
        if (image.sprite == red)
        {
            count.text = (int.Parse(count.text) + 1).ToString();
            // Kills earlier tweens targeting the text so a quick new hit restarts the color flash.
            count.DOKill(false);
            count.transform.localScale = Vector3.one * 1.5f;
            count.color = new Color(1, 1, 0);
            count.DOColor(Color.white, 0.2f);
            count.transform.DOScale(1, 0.1f);
            var text = image.transform.Find("Text");
            text.SetParent(transform);
            text.rotation.eulerAngles.Set(0, 0, 0);
            text.gameObject.SetActive(true);
            AudioManager.instance.EffectSound_Play(130021, 0.8f);
        }
        else {
            AudioManager.instance.EffectSound_Play(130022, 0.8f);
        }
    }

    /// <summary>
    /// Decrements the number in text but never below 1: from 2 it shows 1, and from 1 it stays 1.
    /// int.Parse throws if the text is not an integer.
    /// </summary>
    public void CountDown(Text text) {
        if (int.Parse(text.text) - 1 > 0)
            text.text = (int.Parse(text.text) - 1).ToString();
    }
}
