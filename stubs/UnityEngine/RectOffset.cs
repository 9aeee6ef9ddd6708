// Stand-in for UnityEngine's RectOffset (the Unity engine can't be had here): the padding of a layout group.
namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right, top, bottom;
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }
}
