/*
 * A UI panel on the first layer whose own code adds nothing: showing and hiding just defer to
 * UIBase, and every event is reported as handled by returning true.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UpdateGuideUI : UIBase
{
    public UpdateGuideUI() : base(Layer.First)
    {
       
    }


    public override void init()
    {

    }

 
    public override void showUI(params object[] args)
    {

        base.showUI(args);

        
    }


    public override void hideUI()
    {
        base.hideUI();
    }

    /// <summary>
    /// handle Event.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {


        return true;
    }

   
}
