using UnityEngine.UI;
using Debuger = P31RestKit.P31Debuger;
using SH = P31RestKit.StringHelper;

/// <summary>
/// Base class for in-game screens that takes every event as handled.
/// </summary>
public abstract class GameUI : UIBase
{
    public GameUI(Layer layer) : base(layer)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
