/*
 * Shows a loading screen with a fill bar, a percentage label and a tip line, and watches for
 * stalls. Each Update call while the screen is active adds one to a counter, and any progress
 * report, show or hide resets it. Once the counter passes 2000, one system message box is raised
 * whose handlers call MessageHandler.ClickBackToLogin. init must run before showUI or hideUI,
 * since they write to the components it looks up.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// LoadingUI
/// </summary>
public class LoadingUI : UIBase
{
	private Text TxtProgress;
	private GameObject Circle;
	private Image progress;
	private float Stuck_time;
	private bool isStuck;
	private string m_teststring;

	/// <summary>
	/// Looked up by child name on every access, so the TxtTips child must exist whenever showUI or
	/// Loadingtips runs.
	/// </summary>
	private Text TxtTips { get { return UIGameObject.transform.Find("TxtTips").gameObject.GetComponent<Text>(); } }

    public LoadingUI() : base(Layer.First) { }

	public override void init()
	{
		Circle = UIGameObject.transform.Find("Circle").gameObject;
		progress = UIGameObject.transform.Find("Progress/Pic").gameObject.GetComponent<Image>();
		TxtProgress = UIGameObject.transform.Find("Progress/Text").gameObject.GetComponent<Text>();
	}

    public override void Update(float dt)
    {
        if (this.UIGameObject.activeInHierarchy)
        {
            // Counts calls, not time: dt is ignored, so how long 2000 calls take depends on how
            // often Update is called.
            Stuck_time += 1;
        }

        if (Stuck_time > 2000 && !isStuck)
        {
            // Set before the box opens so later calls do not open another; only HandleProgress,
            // showUI and hideUI clear it.
            isStuck = true;
            Debug.LogError("偵測到Loading卡住 返回登入頁");
            MessageBoxUI msgUI = UIManager.instance.GetUI<MessageBoxUI>(true);
            msgUI.ShowSystemWindow(
                StringTable_AMFConfig.instance.GetString(9000129),
                MessageBoxType.BOX_OK,
                MessageHandler.instance.ClickBackToLogin,
                null,
                null,
                null,
                false,
                MessageHandler.instance.ClickBackToLogin);
        }
    }

	public override void hideUI()
	{
		isStuck = false;
		Stuck_time = 0;
        base.hideUI();
        TxtProgress.text = "0%";
		progress.fillAmount = 0f;
	}

	public override void showUI(params object[] args)
	{		
		Debuger.LogWarning("==========================");
		Debuger.LogWarning("LoadingUI Open");
		Debuger.LogWarning("==========================");
		base.showUI();
        
		isStuck = false;
		Stuck_time = 0;

        TxtTips.text = StringTable_AMFConfig.instance.GetString(1101001);
        TxtProgress.text = string.Empty;
		progress.fillAmount = 0f;
		m_teststring = string.Empty;
	}

	public override bool HandleEvent(GameEventArgs evt)
	{
		return true;
	}

	public void HandleProgress(float value)
	{
		isStuck = false;
		Stuck_time = 0;

		if (TxtProgress == null)
			return;

		// The 0% format multiplies by 100 and rounds, so 0.456 shows as 46%; the same 0..1 value
		// drives the fill amount.
		TxtProgress.text = string.Format("{0:0%}", value);
		progress.fillAmount = value;
	}

	//Loading畫面tips
	public void Loadingtips(string objname)
	{
		TxtTips.text = objname;
	}
}
