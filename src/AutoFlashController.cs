/*
 * Makes a UI Image flash by writing speed and strength floats into its material, and can toggle
 * the flash on and off on a repeating timer. The material is fetched lazily from the target Image:
 * both public methods fetch it first and then call themselves again.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoFlashController : MonoBehaviour
{
    #region Inspector Script

    [SerializeField]
    private float flashSpeed;

    [SerializeField]
    private float flashStrength;

    [SerializeField]
    private float flashInterval;

    [SerializeField]
    private bool isEnableFlash;

    [SerializeField]
    private bool isAutoFlash;

    [SerializeField]
    private Image target;

    #endregion

    #region Member Stuff

    private Material flashMaterial = null;

    private const string sSpeed = "_Speed";
    private const string sStrength = "_Strength";

    private const float fNormalize = 0.0f;

    #endregion

    #region Public Stuff

    /// <summary>
    /// With enableAuto true, the repeating toggle never switches the flash off, so it stays on.
    /// With false, it alternates on and off every flashInterval seconds. If target is null,
    /// initMaterial does nothing and no flash starts.
    /// </summary>
    public void StartFlash(bool enableAuto = false)
    {
        isAutoFlash = enableAuto;

        if (flashMaterial != null)
        {
            enableFlash();
            InvokeAction.InvokeRepeating(this, changeEnable, 0.0f, flashInterval);
        }
        else
        {
            initMaterial(() => StartFlash(isAutoFlash));
        }
    }

    public void StopFlash()
    {
        if(flashMaterial != null)
        {
            unenableFlash();
            isAutoFlash = false;
            // Dropping the material makes the next StartFlash fetch it again from target.
            flashMaterial = null;
            this.CancelInvoke("changeEnable");
        }
        else
        {
            initMaterial(() => StopFlash());
        }
    }

    #endregion

    #region Private Stuff

    private void initMaterial(System.Action onInitFinsh)
    {
        if (target != null)
        {
            flashMaterial = target.material;

            if (onInitFinsh != null)
                onInitFinsh();
        }
    }

    private void enableFlash()
    {
        isEnableFlash = true;
        flashMaterial.SetFloat(sSpeed, flashSpeed);
        flashMaterial.SetFloat(sStrength, flashStrength);
    }

    private void unenableFlash()
    {
        isEnableFlash = false;
        flashMaterial.SetFloat(sSpeed, fNormalize);
        flashMaterial.SetFloat(sStrength, fNormalize);
    }

    /// <summary>
    /// Each tick flips the state: on becomes off unless auto is set, and off becomes on.
    /// </summary>
    private void changeEnable()
    {
        if (flashMaterial == null)
        {
            return;
        }

        if (isEnableFlash)
        {
            if(isAutoFlash == true)
            {
                return;
            }

            unenableFlash();
        }

        else

        {
            enableFlash();
        }
    }
    #endregion

}
