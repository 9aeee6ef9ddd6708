/*
 * Shows one pickable reward button. setText reveals a rune's value, plays a touch or miss
 * animation and locks the button; for a real pick it also flies a particle toward the matching
 * counter before the callback runs.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MonsterChooseBtn : MonoBehaviour
{
    public Button Btn;
    public Text text;
    public bool isChoose;
    public Animator anim;
    public Animator[] m_Particles;

    public void setText(MONSTERRune data, bool isClick = false, Action<int> callback = null)
    {
        // A button can be revealed only once until Reset clears isChoose.
        if (isChoose) return;

        // Type 1 shows a plain count; any other type gets an X prefix, for example "X3".
        if (data.getType() == 1)
        {
            text.text = data.getValue().ToString();
        }
        else
        {
            text.text = "X" + data.getValue().ToString();
        }

        if (isClick)
        {
            AudioManager.instance.EffectSound_Play(210006, 0.8f);

            anim.SetTrigger("Touch");
        }
        else
            anim.SetTrigger("Miss");

        // The particle and callback start 2.5 seconds after the reveal; reveals without a callback
        // only animate.
        this.InvokeCoroutine(() =>
        {
            if (callback != null)
            {
                ParticlePlay(data.getType(), () => { callback(data.getType()); });
            }
        }, 2.5f);

        isChoose = true;
        Btn.interactable = false;
    }

    public void Reset()
    {
        isChoose = false;
        text.text = string.Empty;
        Btn.interactable = true;
    }


    public void ParticlePlay(int m_Type, Action callback = null)
    {
        Animator useParticle = null;
        for (int i = 0; i < m_Particles.Length; i++) //这是展示竖排按钮对应的奖励动画（转动并向右移动的动画）
        {
            // The last inactive particle in the array is kept. If all are active, nothing plays
            // and the callback is never invoked.
            if (m_Particles[i].gameObject.activeSelf)
                continue;

            useParticle = m_Particles[i];
        }

        if (useParticle == null)
            return;

        var baseParent = useParticle.transform.parent;
        // Reparenting to the button and zeroing the local position moves the particle onto the
        // button; restoring the original parent keeps that world position.
        useParticle.transform.SetParent(gameObject.transform);
        useParticle.transform.localPosition = Vector3.zero;
        useParticle.transform.SetParent(baseParent);
        useParticle.gameObject.SetActive(true);

        if (m_Type == 1)
        {
            useParticle.SetTrigger("Left");
            useParticle.transform.DOLocalMoveX(-370, 0.8f).OnComplete(() => { callback?.Invoke(); });
            useParticle.transform.DOLocalMoveY(155, 0.5f).SetEase(Ease.InOutQuad).SetDelay(0.3f);
        }
        else
        {
            useParticle.SetTrigger("Right");
            useParticle.transform.DOLocalMoveX(370, 0.8f).SetEase(Ease.InOutQuad).OnComplete(() => { callback?.Invoke(); });
            useParticle.transform.DOLocalMoveY(155, 0.5f).SetEase(Ease.InOutQuad).SetDelay(0.3f);
        }
    }
}
