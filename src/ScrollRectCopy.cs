using UnityEngine.UI;

/// <summary>
/// The engine's ScrollRect under the name the chat list keeps for its copy of it.
/// </summary>
public class ScrollRectCopy : ScrollRect
{
}
