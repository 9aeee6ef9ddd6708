/*
 * Spine runtime types: blend modes, constraint and updatable contracts, animation mix direction
 * and pose, path position, rotate and spacing modes, a texture loader for atlas pages, texture
 * wrap modes and bone transform inheritance flags. A constraint is an updatable that also has an
 * order.
 */
namespace Spine
{
    public enum BlendMode
    {
        Normal,
        Additive,
        Multiply,
        Screen,
    }

    public interface IConstraint : IUpdatable
    {
        int Order { get; }
    }

    public interface IUpdatable
    {
        void Update();
    }

    public enum MixDirection
    {
        In,
        Out,
    }

    public enum MixPose
    {
        Setup,
        Current,
        CurrentLayered,
    }

    public enum PositionMode
    {
        Fixed,
        Percent,
    }

    public enum RotateMode
    {
        Tangent,
        Chain,
        ChainScale,
    }

    public enum SpacingMode
    {
        Length,
        Fixed,
        Percent,
    }

    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }

    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat,
    }

    [System.Flags]
    public enum TransformMode
    {
        Normal = 0,
        /// <summary>
        /// 7 sets bits 1, 2 and 4, so it includes NoRotationOrReflection and NoScale.
        /// NoScaleOrReflection (6) shares only bits 2 and 4.
        /// </summary>
        OnlyTranslation = 7,
        NoRotationOrReflection = 1,
        NoScale = 2,
        NoScaleOrReflection = 6,
    }
}
