// Stand-in for DOTween Pro's DOTweenVisualManager component (the library can't be had here): as its object is
// enabled, it plays or restarts the DOTweenAnimation beside it (onEnableBehaviour, as the inspector sets it).
using UnityEngine;

namespace DG.Tweening.Core
{
    public enum OnEnableBehaviour { None, Play, Restart, RestartFromSpawnPoint }
}

namespace DG.Tweening
{
    public class DOTweenVisualManager : MonoBehaviour
    {
        public Core.OnEnableBehaviour onEnableBehaviour;

        void OnEnable()
        {
            var animation = GetComponent<DOTweenAnimation>();
            if (animation == null) return;
            if (onEnableBehaviour == Core.OnEnableBehaviour.Play) animation.DOPlay();
            else if (onEnableBehaviour != Core.OnEnableBehaviour.None) animation.DORestart();
        }
    }
}
