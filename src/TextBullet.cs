/*
 * Scrolls queued strings across the screen as bullet comments, using a fixed pool of cloned `Text`
 * objects. `Add` queues strings only while a red-envelope UI exists. Each `Update` pairs one
 * queued string with one idle `Text` as a standby bullet and tries to place it at a random height.
 * The bullet launches only if it overlaps no flying bullet; otherwise it is retried next frame. A
 * finished flight returns its `Text` to the idle pool, so at most `BulletCountMax` bullets exist
 * at once.
 */
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;


public class TextBullet : UIBase
{
    private Text m_bulletStandby;
    /// <summary>
    /// Strings waiting to be shown, consumed one at a time by `Update`.
    /// </summary>
    private Queue<string> m_bulletStringQueue = new Queue<string>();
    private Queue<Text> m_bulletIdleQueue = new Queue<Text>();
    private List<Text> m_bulletShootingQueue = new List<Text>();

    /// <summary>
    /// 最大彈幕數。
    /// </summary>
    public int BulletCountMax = 50;

    public TextBullet()
        : base(Layer.Second)
    {
    }
    
    /// <summary>
    /// Queues the string on the `TextBullet` instance from `UIManager`, then shows that UI. The
    /// red-envelope check in `Add` still decides whether the string is kept.
    /// </summary>
    public static void AddBullet(string bullet)
    {
        UIManager.instance.GetUI<TextBullet>(true).Add(bullet);
        UIManager.instance.ShowUI<TextBullet>();
    }

    /// <summary>
    /// Clones the "Text" child `BulletCountMax` times into the idle pool and parents each clone,
    /// hidden, under this UI. It then destroys the template, so the pool holds at most
    /// `BulletCountMax` texts.
    /// </summary>
    public override void init()
    {
        for (int count = 0; count < BulletCountMax; count++)
        {
            m_bulletIdleQueue.Enqueue(UnityEngine.Object.Instantiate(GetUIComponent<Text>("Text")));
        }

        foreach (Text bullet in m_bulletIdleQueue)
        {
            bullet.transform.SetParent(UIGameObject.transform, false);
            bullet.gameObject.SetActive(false);
        }

        UnityEngine.Object.Destroy(GetUIComponent<Text>("Text").gameObject);
    }

    /// <summary>
    /// 增加彈幕。
    /// </summary>
    /// <param name="bullet">彈幕字串，「@」符號後加上數字會改變字的尺寸與顏色。小於5：綠色大字，小於1000：一般白字，小於5000：黃色大字，其餘：青色超大字。</param>
    public void Add(string bullet)
    {
        if (UIManager.instance.IsUIExist<OfficialRedMoney>() || UIManager.instance.IsUIExist<RotteryRedMoney>())
        {
            m_bulletStringQueue.Enqueue(bullet);
        }
        else
        {
            DebugLog.Instance.AddRedMoney("TextBulletOnAddError:RedMoneyUnexist.");
        }
    }


    /// <summary>
    /// Does nothing while the `OfficialRedMoney` wait and the `RotteryRedMoney` send flag are both
    /// set. Otherwise it keeps one standby bullet, cooked only when an idle `Text` and a queued
    /// string both exist. The standby stays until a shot succeeds, so a blocked bullet holds back
    /// the rest of the queue.
    /// </summary>
    public override void Update(float dt)
    {
        if (UIManager.instance.GetUI<OfficialRedMoney>(true).isZeroAndWaitSomeTime() && UIManager.instance.GetUI<RotteryRedMoney>(true).isSend)
        {
            DebugLog.Instance.AddRedMoney("TextBulletOnAddLog:現在為等待紅包0.8秒的時段: " + System.DateTime.Now);
            return;
        }

        if (m_bulletStandby == null)
        {
            if (m_bulletIdleQueue.Count > 0 && m_bulletStringQueue.Count > 0)
            {
                m_bulletStandby = CookingBullet(m_bulletStringQueue.Dequeue(), m_bulletIdleQueue.Dequeue());
            }
            else
            {
                return;
            }
        }

        if (TryShootBullet(m_bulletStandby))
        {
            DebugLog.Instance.AddRedMoney("TextBulletOnAddLog:彈幕射出: " + System.DateTime.Now);
            m_bulletStandby = null;
        }
    }

    private Text CookingBullet(string bulletString, Text text)
    {
        // Text and size code are split at the first '@'. With no '@', the whole string is shown as
        // plain white text.
        int indexOfCommand = bulletString.IndexOf('@');
        if (indexOfCommand < 0)
        {
            text.text = bulletString;
            text.fontSize = 18;
            text.color = Color.white;
            return text;
        }
        // Everything after the first '@' must parse as an int, or `int.Parse` throws. Example:
        // "Hi@3" shows "Hi" in 28-point green, "Hi@1200" in 24-point yellow, "Hi@9000" in 36-point
        // cyan, and values 5 to 999 give 18-point white.
        int number = int.Parse(bulletString.Substring(indexOfCommand + 1));
        bulletString = bulletString.Substring(0, indexOfCommand);

        text.text = bulletString;
        System.Action<int, Color> dealFormat = (s, c) =>
        {
            text.fontSize = s;
            text.color = c;
        };

        if (number < 5)
        {
            dealFormat(28, new Color(0.2f, 1.0f, 0.2f));
        }
        else if (number < 1000)
        {
            dealFormat(18, Color.white);
        }
        else if (number < 5000)
        {
            dealFormat(24, new Color(1.0f, 1.0f, 0.2f));
        }
        else
        {
            dealFormat(36, new Color(0.0f, 1.0f, 1.0f));
        }

        return text;
    }

    /// <summary>
    /// Places the bullet at x 640 and a random y from 0 to 250, and gives up for this frame if its
    /// rect meets any flying bullet. The next `Update` retries at a new random height. On success
    /// it starts a linear tween to x -1950 over 12, whose callback removes the bullet from the
    /// flying list, returns it to the idle pool and hides it.
    /// </summary>
    private bool TryShootBullet(Text standbyBullet)
    {
        standbyBullet.rectTransform.anchoredPosition = new Vector2(640, UnityEngine.Random.Range(0f, 250f));
        foreach (Text shootingBullet in m_bulletShootingQueue)
        {
            if (!IsNoOverLap(GetTextRect(standbyBullet), GetTextRect(shootingBullet)))
            {
                return false;
            }
        }

        standbyBullet.gameObject.SetActive(true);
        standbyBullet.rectTransform.DoMoveX(-1950, 12, () =>
        {
            m_bulletShootingQueue.Remove(standbyBullet);
            m_bulletIdleQueue.Enqueue(standbyBullet);
            standbyBullet.gameObject.SetActive(false);
        }, Ease.Linear);
        m_bulletShootingQueue.Add(standbyBullet);
        return true;
    }

    /// <summary>
    /// The rect starts at the anchored position and takes the text's preferred width and height.
    /// </summary>
    private Rect GetTextRect(Text text)
    {
        return new Rect(text.rectTransform.anchoredPosition, new Vector2(text.preferredWidth, text.preferredHeight));
    }

    /// <summary>
    /// True when `rect2` lies wholly left or right of `rect1` in x, or apart in y, where each
    /// rect's height is measured downward from its y.
    /// </summary>
    private bool IsNoOverLap(Rect rect1, Rect rect2)
    {
        return rect2.x + rect2.width < rect1.x ||
            rect2.y - rect2.height > rect1.y ||
            rect2.x > rect1.x + rect1.width ||
            rect2.y < rect1.y - rect1.height;
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
