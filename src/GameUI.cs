/*
 * Abstract UIBase that passes its layer on and returns true for every event.
 */
using UnityEngine.UI;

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
