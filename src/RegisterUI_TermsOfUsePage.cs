/*
 * Terms-of-use overlay. Init sets the content's anchored position back to zero each time it opens.
 * Close and backdrop clicks go through RegisterEsc, which hides the overlays before anything else.
 */
using UnityEngine;

public class RegisterUI_TermsOfUsePage : MonoBehaviour
{
    [SerializeField] private RectTransform contentRect;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Init()
    {
        contentRect.anchoredPosition = new Vector2();
    }

    public void CloseButtonClick()
    {
        RegisterUIController.instance.RegisterEsc();
    }

    public void BlockPageClick()
    {
        RegisterUIController.instance.RegisterEsc();
    }
}
