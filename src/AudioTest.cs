/*
 * Test screen for auditioning effect sounds. At start it builds one clickable entry per defined
 * EffectSound value in three numeric bands, each band listed in its own scrollable grid. Picking
 * an entry stores the matching enum value for that band, shows its name on the band's select
 * button and hides the grid. The band's play button then plays the stored sound. Entries carry
 * only their label text, so a pick is turned back into an enum value by name lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioTest : MonoBehaviour
{
    public Button BtnPlaySango;
    public Button BtnPlayHalloween;
    public Button BtnPlayMGDH;

    public Button BtnSelectSango;
    public Button BtnSelectHalloween;
    public Button BtnSelectMGDH;

    public GameObject PanelGridSango;
    public GameObject PanelGridHalloween;
    public GameObject PanelGridMGDH;

    public GameObject SelectObject;

    private EffectSound SoundSango;
    private EffectSound SoundHalloween;
    private EffectSound SoundMGDH;

    void Start ()
    {

       
        // Play and select buttons are wired through EventTriggerListener; the select handlers
        // below cast the click argument to the clicked GameObject.
        EventTriggerListener.Get(BtnPlaySango.gameObject).onClick += PlayAudioSango;
        EventTriggerListener.Get(BtnPlayHalloween.gameObject).onClick += PlayAudioHalloween;
        EventTriggerListener.Get(BtnPlayMGDH.gameObject).onClick += PlayAudioMGDH;

        EventTriggerListener.Get(BtnSelectSango.gameObject).onClick += OpenSelectSango;
        EventTriggerListener.Get(BtnSelectHalloween.gameObject).onClick += OpenSelectHalloween;
        EventTriggerListener.Get(BtnSelectMGDH.gameObject).onClick += OpenSelectMGDH;

        // Values 10000 to 19999 fill the MGDH grid, and Enum.IsDefined skips gaps, so only named
        // values get an entry. Each clone is reparented without keeping its world position, given
        // unit scale, and has its drag forwarded to the grid's parent ScrollRect.
        for (int i = 10000; i < 20000; i++)
        {
            if (System.Enum.IsDefined(typeof(EffectSound), i))
            {
                GameObject tempSelectObject = Instantiate(SelectObject) as GameObject;
                Text tempObjText = tempSelectObject.GetComponentInChildren<Text>();
                tempObjText.text = ((EffectSound)i).ToString();
                tempSelectObject.GetComponent<RectTransform>().SetParent(PanelGridMGDH.transform, false);
                tempSelectObject.GetComponent<RectTransform>().localScale = Vector3.one;
                tempSelectObject.GetComponent<ScrollRectDragChild>().DragChildSet(PanelGridMGDH.GetComponentInParent<ScrollRect>());
                EventTriggerListener.Get(tempSelectObject).onClick += SelectMGDH;
            }
        }

        // Values 20000 to 29999 go to the Sango grid.
        for (int i = 20000; i < 30000; i++)
        {
            if (System.Enum.IsDefined(typeof(EffectSound), i))
            {
                GameObject tempSelectObject = Instantiate(SelectObject) as GameObject;
                Text tempObjText = tempSelectObject.GetComponentInChildren<Text>();
                tempObjText.text = ((EffectSound)i).ToString();
                tempSelectObject.GetComponent<RectTransform>().SetParent(PanelGridSango.transform, false);
                tempSelectObject.GetComponent<RectTransform>().localScale = Vector3.one;
                tempSelectObject.GetComponent<ScrollRectDragChild>().DragChildSet(PanelGridSango.GetComponentInParent<ScrollRect>());
                EventTriggerListener.Get(tempSelectObject).onClick += SelectSango;
            }
        }

 
        // Values 30000 to 39999 go to the Halloween grid.
        for (int i = 30000; i < 40000; i++)
        {
            if (System.Enum.IsDefined(typeof(EffectSound), i))
            {
                GameObject tempSelectObject = Instantiate(SelectObject) as GameObject;
                Text tempObjText = tempSelectObject.GetComponentInChildren<Text>();
                tempObjText.text = ((EffectSound)i).ToString();
                tempSelectObject.GetComponent<RectTransform>().SetParent(PanelGridHalloween.transform, false);
                tempSelectObject.GetComponent<RectTransform>().localScale = Vector3.one;
                tempSelectObject.GetComponent<ScrollRectDragChild>().DragChildSet(PanelGridHalloween.GetComponentInParent<ScrollRect>());
                EventTriggerListener.Get(tempSelectObject).onClick += SelectHalloween;
            }
        }
    }
	
    private void Update()
    {

    }

    /// <summary>
    /// Plays whatever was last picked for this band. Before any pick, the field holds the enum's
    /// default value.
    /// </summary>
    private void PlayAudioSango(object obj)
    {
        AudioManager.instance.EffectSound_Play(SoundSango, false, 0f, 0.8f);
    }

    private void PlayAudioHalloween(object obj)
    {
        AudioManager.instance.EffectSound_Play(SoundHalloween, false, 0f, 0.8f);
    }

    private void PlayAudioMGDH(object obj)
    {
        AudioManager.instance.EffectSound_Play(SoundMGDH, false, 0f, 0.8f);
    }

    /// <summary>
    /// Reads the clicked entry's label and maps it back to the enum. The grid's parent is the panel
    /// that the select button opened.
    /// </summary>
    private void SelectSango(object obj)
    {
        SoundSango = GetEffectSoundByString(((GameObject)obj).GetComponentInChildren<Text>().text);
        BtnSelectSango.GetComponentInChildren<Text>().text = SoundSango.ToString();
        PanelGridSango.transform.parent.gameObject.SetActive(false);
    }

    private void SelectHalloween(object obj)
    {
        SoundHalloween = GetEffectSoundByString(((GameObject)obj).GetComponentInChildren<Text>().text);
        BtnSelectHalloween.GetComponentInChildren<Text>().text = SoundHalloween.ToString();
        PanelGridHalloween.transform.parent.gameObject.SetActive(false);
    }

    private void SelectMGDH(object obj)
    {
        SoundMGDH = GetEffectSoundByString(((GameObject)obj).GetComponentInChildren<Text>().text);
        BtnSelectMGDH.GetComponentInChildren<Text>().text = SoundMGDH.ToString();
        PanelGridMGDH.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the grid's parent panel, the same object the matching select handler hides.
    /// </summary>
    private void OpenSelectSango(object obj)
    {
        PanelGridSango.transform.parent.gameObject.SetActive(true);
    }

    private void OpenSelectHalloween(object obj)
    {
        PanelGridHalloween.transform.parent.gameObject.SetActive(true);
    }

    private void OpenSelectMGDH(object obj)
    {
        PanelGridMGDH.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Scans all three bands, 30000 candidate values in total. Returns the first defined value
    /// whose name equals the text, or None when no name matches.
    /// </summary>
    private EffectSound GetEffectSoundByString(string EventName)
    {
        for(int i = 10000; i < 40000; i++)
        {
            if(System.Enum.IsDefined(typeof(EffectSound), i))
            {
                EffectSound tempEffect = (EffectSound)i;
                if (tempEffect.ToString() == EventName)
                {
                    return tempEffect;
                }
            }
        }
        return EffectSound.None;
    }
}
