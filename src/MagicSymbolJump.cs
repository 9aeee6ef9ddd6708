/*
 * Plays a jump effect for symbol images. Clones of the given images go under maskOf135 and
 * maskOf24, while the originals turn black with an outline and act as shadows. One progress value
 * from 0 to 1 drives symbolJump's position and scale and the shadows' alpha and scale. DOTween
 * animates it up and down times times, after which clear restores the originals and calls onEnd;
 * setBreak kills the current tween and clears at once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MagicSymbolJump
{
    public RectTransform symbolJump;
    public Transform maskOf135, maskOf24;
    public Vector2 move; public Vector3 size;
    public float upTime, downTime;
    public Ease upEase, downEase;
    public int times;
    public Material imageBlur; public Outline blur;
    public Vector2 shadowAlpha; public Vector3 shadowSize;

    public void Jump(Image[] imagesOf135, Image[] imagesOf24, Action onEnd, out Action setBreak)
    {
        var time = upTime;
        var rime = downTime;
        var outlines = new List<Outline>();
        symbolJump.gameObject.SetActive(true);
        var clones = new List<Image>();
        foreach (var image in imagesOf135)
        {
            // worldPositionStays true keeps each clone exactly over its original after
            // reparenting.
            clones.Add(GameObject.Instantiate(image, maskOf135, true));
            image.color = Color.black;
            var outline = image.gameObject.AddComponent<Outline>();
            outlines.Add(outline);
            outline.effectDistance = blur.effectDistance;
            outline.effectColor = blur.effectColor;
        }
        foreach (var image in imagesOf24)
        {
            clones.Add(GameObject.Instantiate(image, maskOf24, true));
            image.color = Color.black;
            var outline = image.gameObject.AddComponent<Outline>();
            outlines.Add(outline);
            outline.effectDistance = blur.effectDistance;
            outline.effectColor = blur.effectColor;
        }
        var position = symbolJump.anchoredPosition;
        float progress = 0;
        // Example with move (0,40), size (0.2,0.2,0) and shadowAlpha (0.5,0.2): at f 0.5,
        // symbolJump sits 20 units up at scale 1.1 and the shadows have alpha 0.35.
        Action<float> setter = f =>
        {
            progress = f;
            symbolJump.anchoredPosition = position + f * move;
            symbolJump.localScale = Vector3.one + f * size;
            var color = Color.black;
            color.a = shadowAlpha.x + (shadowAlpha.y - shadowAlpha.x) * f;
            foreach (var image in imagesOf135)
            {
                image.color = color;
                image.transform.localScale = Vector3.one + f * shadowSize;
            }
            foreach (var image in imagesOf24)
            {
                image.color = color;
                image.transform.localScale = Vector3.one + f * shadowSize;
            }
        };
        Tween t = null;
        // Builds one step that tweens progress to endValue. t keeps the latest tween so that
        // setBreak can kill it.
        Func<float, float, Action<Action>> doJump = (endValue, duration) => end =>
        {
            t = DOTween.To(() => progress, f => { setter(f); }, endValue, duration).OnComplete(() => { end(); });
        };

        // Resets progress, destroys the clones and added outlines, restores the originals to white
        // at unit scale and hides symbolJump. It then calls end and onEnd.
        Action<Action> clear = end =>
        {
            setter(0);

            for (int i = 0; i < clones.Count; i++)
            {
                try
                {
                    GameObject.Destroy(clones[i].gameObject);
                }
                catch (Exception)
                {}
            }
            for (int i = 0; i < outlines.Count; i++)
            {
                try
                {
                    GameObject.Destroy(outlines[i]);
                }
                catch (Exception)
                { }
            }
            foreach (var image in imagesOf135)
            {
                image.material = null;
                image.color = Color.white;
                image.transform.localScale = Vector3.one;
            }
            foreach (var image in imagesOf24)
            {
                image.material = null;
                image.color = Color.white;
                image.transform.localScale = Vector3.one;
            }
            symbolJump.gameObject.SetActive(false);
            end();
            onEnd();
        };
        var jumps = new List<Action<Action>>();
        // Each repetition adds an up step and a down step, so times 2 gives five steps counting
        // clear.
        for (var i = 0; i < times; i++)
        {
            jumps.Add(doJump(1, time));
            jumps.Add(doJump(0, rime));
        }
        jumps.Add(clear);
        Series.InvokeSeries(jumps.ToArray());
        setBreak = () => { t.Kill(); clear(() => { }); };
    }
}
