using UnityEngine;

/// <summary>
/// The top and bottom colours a UI graphic's vertices are tinted with while enabled.
/// </summary>
public class Gradient : MonoBehaviour
{
    public Color topColor = Color.white;
    public Color bottomColor = Color.black;
}
