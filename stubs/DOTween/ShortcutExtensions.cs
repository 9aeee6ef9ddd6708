// Stand-in for DOTween's shortcut extensions (DG.Tweening; the library can't be had here): the DO* tweens the
// game starts on Transform, RectTransform, Graphic, Image, Text and CanvasGroup, and DOKill by target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly System.Random s_Random = new System.Random();

        static Tweener Float(object target, Func<float> get, Action<float> set, float end, float duration, bool snapping = false)
            => DOTween.To(() => get(), x => set(snapping ? MathF.Round(x) : x), end, duration).SetTarget(target);

        static Tweener Vector(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping = false)
            => DOTween.To(() => get(), v => set(snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v), end, duration).SetTarget(target);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => Vector(target, () => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
            => Float(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Float(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, snapping);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Float(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration, snapping);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
            => Float(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.Fast)
            {
                Vector3 s = target.localEulerAngles;
                Func<float, float, float> turn = (a, b) => ((b - a) % 360 + 540) % 360 - 180;
                endValue = new Vector3(turn(s.x, endValue.x), turn(s.y, endValue.y), turn(s.z, endValue.z));
            }
            Tweener t = Vector(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
            return mode == RotateMode.FastBeyond360 ? t : t.SetRelative();
        }

        static Tweener Shake(Transform target, Func<Vector3> get, Action<Vector3> set, float duration, Vector3 strength, bool fadeOut)
        {
            Vector3 origin = get();
            return DOTween.To(f =>
            {
                float k = f >= 1 ? 0 : fadeOut ? 1 - f : 1;
                set(origin + new Vector3(strength.x * (float)(s_Random.NextDouble() * 2 - 1), strength.y * (float)(s_Random.NextDouble() * 2 - 1),
                    strength.z * (float)(s_Random.NextDouble() * 2 - 1)) * k);
            }, 0, 1, duration).SetEase(Ease.Linear).SetTarget(target);
        }

        /// <summary>
        /// In this stub, vibrato, randomness and snapping are ignored. Each update jumps to a new
        /// random offset within strength, and that offset shrinks linearly when fadeOut is set.
        /// DOTween instead uses vibrato for how many shakes occur, randomness for how far each
        /// shake's direction may vary, and snapping to round the positions to whole numbers.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
            => Shake(target, () => target.localPosition, v => target.localPosition = v, duration, strength, fadeOut);

        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness)
            => target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, false, true);

        /// <summary>
        /// Vibrato and randomness are also unused here, so the rotation takes a fresh random offset
        /// on every update. DOTween's DOShakeRotation uses both of them to shape the shake.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
            => Shake(target, () => target.localEulerAngles, v => target.localEulerAngles = v, duration, new Vector3(strength, strength, strength), fadeOut);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => Vector(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, snapping);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
            => Float(target, () => target.anchoredPosition.y, y => { Vector2 p = target.anchoredPosition; p.y = y; target.anchoredPosition = p; }, endValue, duration);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => Vector(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, snapping);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
            => DOTween.To(() => target.color, c => target.color = c, endValue, duration).SetTarget(target);

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => Float(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
            => Float(target, () => target.fillAmount, a => target.fillAmount = a, endValue, duration);

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            string start = null;
            return DOTween.To(f =>
            {
                start = start ?? target.text ?? "";
                int n = (int)Math.Round(endValue.Length * f);
                target.text = endValue.Substring(0, n) + (n < endValue.Length && n < start.Length ? start.Substring(n) : "");
            }, 0, 1, duration).SetTarget(target);
        }

        public static int DOKill(this Component target, bool complete = false) => Tween.KillTarget(target, complete);
    }
}
