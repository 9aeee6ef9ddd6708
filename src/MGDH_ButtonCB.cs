/*
 * Sends clicks and hovers from the MGDH panel's tiles and action buttons to the AIBase component
 * on the same GameObject as MGDH_Controller. Tile events pass the tile object. Action buttons pass
 * a fixed click code to SetClickValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class MGDH_ButtonCB : MonoBehaviour  {
    MGDH_Controller controller;
	// Use this for initialization
	void Awake () {
        // Found on this same GameObject, so this component must sit beside MGDH_Controller.
        controller = this.GetComponent<MGDH_Controller>();
	}

    public void OnPlayerTileClick(GameObject go)
    {
        // The cover sound plays only while the controller reports it is in the initial tile-change
        // step.
        if (controller.IsInitChangeTile())
            AudioManager.instance.EffectSound_Play(EffectSound.Play_Cover, false, 0, 0.8f);

        controller.GetComponent<AIBase>().OnClickTile(go);
    }
    public void OnPlayerTileEnter(GameObject go)
    {
        controller.GetComponent<AIBase>().OnMouseEnterTile(go);
    }
    public void OnPlayerTileExit(GameObject go)
    {
        controller.GetComponent<AIBase>().OnMouseExitTile(go);
    }
    public void OnEatButtonClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        ai.SetClickValue(104);
    }
    public void OnPongButtonClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        ai.SetClickValue(105);
    }
    public void OnKongButtonClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        ai.SetClickValue(106);
    }
    public void OnReadyButtonClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        ai.SetClickValue(107);
    }
    public void OnWinButtonClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        ai.SetClickValue(108);
    }
    public void OnMoPaiBtnClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        ai.SetClickValue(103);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0, 0.8f);
    }
	public void OnBeginChangeTileClick(GameObject go)
    {
        AIBase ai = controller.GetComponent<AIBase>();
        // Sends the same code, 103, as OnMoPaiBtnClick and plays the same confirm sound.
        ai.SetClickValue(103);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0, 0.8f);
    }
}
