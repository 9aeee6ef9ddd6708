// Stand-in for DOTween Pro's DOTweenAnimation component (the library can't be had here): builds a paused tween
// of its transform, a move to endValueTransform when set, else a local rotation to endValueV3; onComplete (the
// inspector's calls) runs when it ends.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1;
        public Vector3 endValueV3;
        public Transform endValueTransform;
        public AnimationCurve easeCurve;
        public UnityEngine.Events.UnityEvent onComplete;
        Tween m_Tween;

        void Awake()
        {
            CreateTween();
        }

        public void CreateTween()
        {
            m_Tween.Kill();
            m_Tween = (endValueTransform != null ? transform.DOMove(endValueTransform.position, duration)
                : transform.DOLocalRotate(endValueV3, duration, RotateMode.FastBeyond360)).SetEase(easeCurve).SetAutoKill(false).OnComplete(() => onComplete?.Invoke()).Pause();
        }

        public void DOPlay() => m_Tween.Play();

        public void DORestart() => m_Tween.Restart(true, -1);

        public void DORewind() => m_Tween.Rewind();
    }
}
