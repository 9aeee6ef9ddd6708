// Stand-in for the Spine 3.6 Unity runtime (spine-unity, namespace Spine.Unity; the library can't be had here):
// the data asset and the two components, whose AnimationState advances on EngineLoop.Tick while they are active.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        /// <summary>
        /// Each call returns a new empty SkeletonData and ignores quiet, whereas spine-unity reads
        /// the data from the asset's skeleton file and caches it.
        /// </summary>
        public SkeletonData GetSkeletonData(bool quiet) => new SkeletonData();
    }

    public class MeshGenerator
    {
    }

    static class SpineLoop
    {
        static readonly List<Behaviour> s_Components = new List<Behaviour>();

        internal static AnimationState Add(Behaviour component, SkeletonDataAsset asset)
        {
            if (!s_Components.Contains(component)) s_Components.Add(component);
            EngineLoop.Tick -= Tick;
            EngineLoop.Tick += Tick;
            return new AnimationState(asset.GetSkeletonData(false));
        }

        static void Tick()
        {
            s_Components.RemoveAll(c => c == null);
            foreach (Behaviour c in s_Components.ToArray())
            {
                try
                {
                    // The state only counts time here; spine-unity's components also apply it to
                    // the skeleton and rebuild their mesh each frame.
                    if (c.isActiveAndEnabled) ((IAnimationStateComponent)c).AnimationState.Update(Time.deltaTime);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    public class SkeletonGraphic : MaskableGraphic, IAnimationStateComponent
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation;
        public bool startingLoop;
        SkeletonDataAsset m_Built;
        Skeleton m_Skeleton;
        AnimationState m_State;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return m_Skeleton;
            }
        }

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return m_State;
            }
        }

        public void Initialize(bool overwrite)
        {
            if (m_State != null && !overwrite || skeletonDataAsset == null) return;
            m_Built = skeletonDataAsset;
            m_Skeleton = new Skeleton();
            m_State = SpineLoop.Add(this, skeletonDataAsset);
            if (!string.IsNullOrEmpty(startingAnimation)) m_State.SetAnimation(0, startingAnimation, startingLoop);
        }

        public void Validate()
        {
            if (m_Built != skeletonDataAsset) Initialize(true);
        }
    }

    public class SkeletonAnimation : MonoBehaviour, IAnimationStateComponent
    {
        public SkeletonDataAsset skeletonDataAsset;
        public AnimationState state;

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite || skeletonDataAsset == null) return;
            state = SpineLoop.Add(this, skeletonDataAsset);
        }
    }
}
