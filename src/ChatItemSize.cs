/*
 * Base for chat rows sized by their content. Resize applies the ContentSizeFitter on both axes,
 * then rebuilds the layout immediately instead of waiting for the frame's layout pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatItemSize : MonoBehaviour 
{
    [SerializeField]
    private ContentSizeFitter contentSizeFitter;

	protected void Resize()
	{
		this.contentSizeFitter.SetLayoutHorizontal();
		this.contentSizeFitter.SetLayoutVertical();
		LayoutRebuilder.ForceRebuildLayoutImmediate(this.transform as RectTransform);
	}
}
