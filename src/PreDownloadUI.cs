/*
 * A UI panel on Layer.Third that owns a loading bar and a version text object. init must run
 * before HideDownloadingUI, because it fills the loadingBar field that the hide call switches off.
 * Events are handled by message id, and each known id is only logged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PreDownloadUI : UIBase
{
	const string LOADING_BAR = "Loading_Bar"; // 讀取進度條
	const string LOADING_VERSION_TEXT = "Version_Text"; // 遊戲版本號
	GameObject loadingBar;
	GameObject versionText;
	public PreDownloadUI() : base(Layer.Third) { }
	public override void init()
	{
		// Both objects are looked up by the child names held in the constants; loadingBar is read
		// later by HideDownloadingUI.
		loadingBar = getUnitByName(LOADING_BAR);
		versionText = getUnitByName(LOADING_VERSION_TEXT);
	}

	public override void showUI()
	{
		base.showUI();
	}


	public void ShowDownloadingUI()
	{
	}

	public void HideDownloadingUI()
	{
		loadingBar.SetActive(false);
	}

	public void setLoadingProgress(float currentLoadNum, float maxLoadNum, string _info = "")
	{
	}

	public void setInitingProgress(int currentLoadNum, int maxLoadNum)
	{
	}


	public override bool HandleEvent(GameEventArgs evt)
	{
		// The payload must be a string-keyed dictionary whose "msgid" entry is a string holding an
		// integer. Ids 101–105 and 201–205 are logged, any other id falls through, and the event
		// is reported as handled either way.
		Dictionary<string, object> dic = (Dictionary<string, object>)evt.data;

		switch (int.Parse((string)dic["msgid"]))
		{
			case 101:
				Debuger.Log(this.GetType().Name + "  do 101 msg!!!");
				break;


			case 102:
				Debuger.Log(this.GetType().Name + "  do 102 msg!!!");
				break;

			case 103:
				Debuger.Log(this.GetType().Name + "  do 103 msg!!!");
				break;

			case 104:
				Debuger.Log(this.GetType().Name + "  do 104 msg!!!");
				break;

			case 105:
				Debuger.Log(this.GetType().Name + "  do 105 msg!!!");
				break;

			case 201:
				Debuger.Log(this.GetType().Name + "  do 201 msg!!!");
				break;

			case 202:
				Debuger.Log(this.GetType().Name + "  do 202 msg!!!");
				break;

			case 203:
				Debuger.Log(this.GetType().Name + "  do 203 msg!!!");
				break;

			case 204:
				Debuger.Log(this.GetType().Name + "  do 204 msg!!!");
				break;

			case 205:
				Debuger.Log(this.GetType().Name + "  do 205 msg!!!");
				break;
		}
		return true;
	}
}
