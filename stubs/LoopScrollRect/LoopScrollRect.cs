// Stand-in for the LoopScrollRect package (a modified copy with prefabName and m_args on the scroll rect; not to
// be had here). Nothing is drawn, so the view holds every cell from the first index to totalCount; each cell is
// taken from the pool by prefab name and told its data by the messages InputData(m_args) and ScrollCellIndex(index).
namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public string prefabName;
        public object[] m_args;
        public int totalCount;
        int m_first;

        public void ClearCells()
        {
            m_first = 0;
            totalCount = 0;
            ReturnCells(0);
        }

        public void RefillCells(int offset = 0)
        {
            ReturnCells(0);
            m_first = offset;
            LateUpdate();
        }

        // Cells up to a grown totalCount come into view, as they would on scrolling to the end.
        void LateUpdate()
        {
            for (int i = m_first; i < totalCount; i++)
            {
                if (i - m_first >= content.childCount)
                {
                    Transform cell = ResourceManager.Instance.GetObjectFromPool("Prefabs/UI/" + prefabName).transform;
                    cell.SetParent(content, false);
                    ProvideData(cell, i);
                }
            }
        }

        public void RefreshCells()
        {
            int count = Mathf.Max(0, Mathf.Min(content.childCount, totalCount - m_first));
            ReturnCells(count);
            for (int i = 0; i < count; i++)
            {
                ProvideData(content.GetChild(i), m_first + i);
            }
        }

        void ReturnCells(int keep)
        {
            for (int i = content.childCount - 1; i >= keep; i--)
            {
                ResourceManager.Instance.ReturnObjectToPool(content.GetChild(i).gameObject);
            }
        }

        void ProvideData(Transform cell, int index)
        {
            cell.SendMessage("InputData", m_args, SendMessageOptions.DontRequireReceiver);
            cell.SendMessage("ScrollCellIndex", index);
        }
    }

    public class LoopVerticalScrollRect : LoopScrollRect {}
    public class LoopHorizontalScrollRect : LoopScrollRect {}
}
