using UnityEngine;

/// <summary>
/// Overlay shown while a picked card is being revealed; while it is up the table takes no hotkeys.
/// </summary>
public class Quanotra_CardMask : MonoBehaviour
{
}
