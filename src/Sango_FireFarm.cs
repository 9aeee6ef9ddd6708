/*
 * Shows a colored farm tile with a fire burst: the fire plays for 0.6 s and then the colored image
 * appears. isplaying blocks a second call until the object is disabled, which HideFireFarm does,
 * so each show needs a hide in between.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sango_FireFarm : MonoBehaviour
{

    public Image m_Image;
    public Image m_Mask;
    public GameObject m_Fire;

    public bool isplaying = false;

    public void SetFarmColor(Color color)
    {
        // A repeat call while shown is ignored, so the first color given stays.
        if (isplaying)
            return;

        isplaying = true;
        m_Image.color = color;
        this.gameObject.SetActive(true);
        m_Image.gameObject.SetActive(false);
        m_Mask.gameObject.SetActive(true);
        m_Fire.SetActive(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_fire, false, 0f, 0.8f);

        InvokeAction.InvokeCoroutine(this, () =>
        {
            m_Fire.SetActive(false);
            m_Image.gameObject.SetActive(true);
        }, 0.6f);

    }

    void OnDisable()
    {
        // Resets the guard so SetFarmColor works again after HideFireFarm deactivates the object.
        isplaying = false;
    }

    public void HideFireFarm()
    {
        m_Image.gameObject.SetActive(false);
        m_Mask.gameObject.SetActive(false);
        m_Fire.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
