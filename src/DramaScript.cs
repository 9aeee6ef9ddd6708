/*
 * Base class for drama steps. Subclasses implement Begin and Update, and by default End tells the
 * controller to play its next script.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public abstract class DramaScript
{
    public bool isPlayOnce = false;
    protected DramaController controller;

    public DramaScript(DramaController dc)
    {
        controller = dc;
    }

    public abstract void Begin();
    public abstract void Update();
    public virtual void End()
    {
        controller.PlayNextDramaScirpt();
    }

    public virtual void ResetSelf(bool need)
    {
    }
}
