/*
 * UI on the third layer that, on init, finds its child Text named "Text" and keeps its parent
 * transform as the root.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoverTipUI : UIBase
{
	private Text m_TipContent;
	private Transform m_Root;

	public HoverTipUI() : base(Layer.Third) { }
	public override void init() {
		m_TipContent = UIGameObject.transform.Find("Text").GetComponent<Text>();
		m_Root = UIGameObject.transform.parent;
	}
	public void showUI(string content, float offectX, float offectY) {
	}

	public override bool HandleEvent(GameEventArgs evt) {
		return true;
	}
}
