/*
 * Contracts for Unity components that expose a Spine skeleton, its data asset or its animation
 * state, plus callbacks for mesh generation and bone updates. Skeleton animations raise three
 * bone-update events, and each passes the animation itself.
 */
namespace Spine.Unity
{
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState { get; }
    }

    public interface ISkeletonAnimation
    {
        event UpdateBonesDelegate UpdateLocal;
        event UpdateBonesDelegate UpdateWorld;
        event UpdateBonesDelegate UpdateComplete;
        void LateUpdate();
        Skeleton Skeleton { get; }
    }

    public interface ISkeletonComponent
    {
        SkeletonDataAsset SkeletonDataAsset { get; }
        Skeleton Skeleton { get; }
    }

    public delegate void MeshGeneratorDelegate(MeshGenerator meshGenerator);

    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}
