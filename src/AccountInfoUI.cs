/*
 * Shows two string-table labels: OnEnable and OnDisable set the plain entries, while Init formats
 * them with the player's nickname and the trial account and password, so Init must run after the
 * panel is enabled or OnEnable overwrites it; the confirm button hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountInfoUI : MonoBehaviour
{
    [SerializeField]
    private Text topTipText;

    [SerializeField]
    private Text account_PsdText;

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    private void OnEnable()
    {
        topTipText.text = StringTable_AMFConfig.instance.GetString(60200559);
        account_PsdText.text = StringTable_AMFConfig.instance.GetString(60200560);
    }
    private void OnDisable()
    {
        topTipText.text = StringTable_AMFConfig.instance.GetString(60200559);
        account_PsdText.text = StringTable_AMFConfig.instance.GetString(60200560);
    }

    public void Init()
    {
        topTipText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200559), User.instance.userData.NickName);
        // The account fills format argument 0 and the password fills argument 1.
        account_PsdText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200560), LoginManager.instance.GetTrialAccount(), LoginManager.instance.GetTrialPassword());
    }

    public void ConfirmButtonClick()
    {
        this.gameObject.SetActive(false);
    }
}
