using UnityEngine;

/// <summary>
/// A chat panel part that lays itself out for landscape or portrait.
/// </summary>
public abstract class TurnChatUI : MonoBehaviour
{
    public abstract void Init();

    public abstract void SetTurnType(MobileTurnType type);
}
