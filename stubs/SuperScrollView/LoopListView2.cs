// Stand-in for SuperScrollView's LoopListView2 (not to be had here): nothing is drawn, so there is no panel to
// move and no shown item to refresh.
namespace SuperScrollView
{
    public class LoopListView2 : UnityEngine.MonoBehaviour
    {
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
        }

        public void RefreshItemByItemIndex(int itemIndex)
        {
        }
    }
}
