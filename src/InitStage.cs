/*
 * A stage that opens PreDownloadUI asynchronously in init. Because IsAllFinished always returns
 * true, the first update moves to the login stage and unloads that UI. The other stage hooks do
 * nothing, and HandleEvent reports every event as handled.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class InitStage : BasicStage
{
	public InitStage()
	{
	}

	public override void init(ChangeStageParamater param)
	{
                UIManager.instance.AsyShowUI<PreDownloadUI>(delegate (UIBase obj)
		{
			// Keeps a reference to the UI once the asynchronous show completes.
			this.preDownloadUI = (obj as PreDownloadUI);
		}, true);
	}

	public override void suspend()
	{
	}

	public override void resume()
	{
	}

	public override void draw()
	{
	}

	private bool IsAllFinished()
	{
		return true;
	}

	public override void update(float deltaTime)
	{
		if (this.IsAllFinished())
		{
			StageManager.instance.changeStage(StageType.STAGE_LOGIN, null, true, new string[0]);
			UIManager.instance.UnloadUIGObj(typeof(PreDownloadUI));
		}
	}

	private void initData()
	{
		this.settingCnt = 0;
		string text = "StringTableManager" + StageManager.instance.GetLanguagePostString();
		this.settingList.Clear();
	}

	public override bool HandleEvent(GameEventArgs evt)
	{
		return true;
	}

	private const int MaxCoroutine = 5;

	private int settingCnt;

	private int CoroutineCount;

	private int loadCount;

	private PreDownloadUI preDownloadUI;

	private List<string> settingList = new List<string>();
}
