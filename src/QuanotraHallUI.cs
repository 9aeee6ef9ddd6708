using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Hall list screen. It hands the hall options from the first show argument to the Quanotra_Gamehall
/// component.
/// </summary>
public class QuanotraHallUI : UIBase
{
    public List<QuanotraHallOption> hallOptions;
    private Quanotra_Gamehall m_GamehallController = null;

    public QuanotraHallUI() : base(Layer.Last)
    {
    }

    public Quanotra_Gamehall getGamehallController { get => m_GamehallController; }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void init()
    {
        // Fetched once here and used by showUI, so init must run before the first showUI.
        m_GamehallController = UIGameObject.GetComponent<Quanotra_Gamehall>();
    }

    public override void showUI(params object[] args)
    {
        // Leave the music alone when the list track already plays, so coming back to the list does
        // not restart it.
        if (!AudioManager.instance.IsPlaying("BGM_MGDH_List"))
        {
            AudioManager.instance.BGM_Change(BGM.BGM_MGDH_List);
        }
  
        // args[0] must be a List<QuanotraHallOption>. Any other type turns into null here.
        hallOptions = args[0] as List<QuanotraHallOption>;
        m_GamehallController.setInfo(hallOptions);

        base.showUI();
    }
}
