using UnityEngine;

/// <summary>
/// Draw order of a layer container: a UI container gets its own sorting canvas at order.
/// </summary>
public class UIdepth : MonoBehaviour
{
    public bool isUI;
    public int order;

    void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
    }
}
