/*
 * Confirmation dialog for a restart: Esc or No simply closes it, while Yes saves the "don't ask"
 * checkbox state into LoginConfig, calls the registered callback with null and closes. The
 * checkbox is reset each time the dialog is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Quanotra_RestartMessage : MonoBehaviour {
    public Image Chose_Image;
    private bool IsSelect;
    private VoidDelegate CallBack;

    private void OnEnable()
    {
        Chose_Image.gameObject.SetActive(false);
        IsSelect = false;
        // The Esc handler is registered only while the dialog is enabled and removed in OnDisable.
        HotKeyManager.Escmanger.Add(NoClick);
    }

    private void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(NoClick);
    }

    public void YesClick() 
    {
        LoginConfig.IsQuanotraRestartDontAsk = IsSelect;
        if (CallBack != null)
        {
            // The callback stays set after use, so it is invoked again on later Yes clicks until
            // replaced.
            CallBack(null);
        }
        this.gameObject.SetActive(false);
    }
    public void NoClick()
    {
        this.gameObject.SetActive(false);
    }

    public void SelectClisk()
    {
        setIsSelect(!IsSelect);
    }

    private void setIsSelect(bool value) 
    {
        IsSelect = value;
        Chose_Image.gameObject.SetActive(IsSelect);
    }

    public void setCallBack(VoidDelegate callBack)
    {
        CallBack = callBack;
    }
}
