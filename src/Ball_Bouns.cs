/*
 * Runs the bonus presentation: StartShow, run as a coroutine, highlights the cells holding id 11,
 * lays trails of icon copies between the grid cells named in Map_list, plays the wall animations,
 * and fades a mask while ChageTomb switches the scene into free game mode. ChageTomb starts a
 * repeating CheackLight sweep and, 3 s later, main.FreeSpin through PlayFreeSpin. BackNormalGame
 * is the exit path: it shows the free game score, restores the normal layout behind a mask,
 * cancels the sweep and hands off to a big win display or SetAllAnswer. Score and spin counts live
 * on main (SorceNum, BounsNum, toaltScore).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Ball_Bouns : MonoBehaviour
{
	/// <summary>
	/// Map_list holds index pairs, with [0] the start cell and [1] the end cell. data holds one
	/// symbol id per cell, with 3 cells per column in the order GetPos, symbolImages and BlockSkin
	/// use.
	/// </summary>
	public IEnumerator StartShow(List<int[]> Map_list, List<int> data, int bonusScore)
	{
		NormalScoreTemp = bonusScore;
		this.main.PhySymbolToggle (true);
		this.main.phyMain.RestAllPostion (null);
		// PhysList is indexed like data, so it needs at least data.Count entries.
		for (int i = 0; i < data.Count; i++) {
			if (data [i] == 11) {
				string name = this.main.AnimGet (Ball_SlotMachine.SimpleType.地圖);
				this.main.phyMain.PhysList [i].anim.gameObject.SetActive (true);
				this.main.phyMain.PhysList [i].anim.Play (name);
			}
		}
		AudioManager.instance.Close_BGM_Sound ();
		AudioManager.instance.EffectSound_Play (EffectSound.Play_event_Trigger_Bonus, false, 0f, 0.8f);
		yield return new WaitForSeconds (4f);
		LightFx.SetActive (false);
		this.main.PhySymbolToggle (false);
		this.main.slotMachine.slotObj.gameObject.SetActive (true);
		AudioManager.instance.BGM_Change (120029, 0.8f, true);
		this.main.JackChen.PlayAnim ("Walk_A");
		AudioManager.instance.EffectSound_Play (120031, 0.8f, false, 0f);
		// Index j maps to column j/3 and row 2-j%3; for example j=4 gives column 1 row 1, and j=5
		// gives column 1 row 0. Every cell except id 11 is tinted gray in both the UI image and
		// the 3D material.
		for (int j = 0; j < data.Count; j++) {
			this.BlockSkin [j].materials [1].SetTexture ("_DiffuseMap", this.slot.GetSprtie (data [j]).texture);
			if (data [j] == 11) {
				this.slot.symbolImages [j / 3] [2 - j % 3].color = Color.white;
				this.BlockSkin [j].materials [1].SetColor ("_Diffusecolor", Color.white);
			} else {
				this.slot.symbolImages [j / 3] [2 - j % 3].color = Color.gray;
				this.BlockSkin [j].materials [1].SetColor ("_Diffusecolor", Color.gray);
			}
		}
		// Each pair becomes a trail of icon copies about 30 units apart. Odd-numbered steps are
		// shifted 30 units along the perpendicular and rotated heading-75 instead of heading-95.
		for (int x = 0; x < Map_list.Count; x++) {
			Vector2 firstPos = GetPos (Map_list [x] [0]);
			Vector2 secondPos = GetPos (Map_list [x] [1]);
			double distance = Math.Pow (Math.Pow ((double)(firstPos.x - secondPos.x), 2.0) + Math.Pow ((double)(firstPos.y - secondPos.y), 2.0), 0.5);
			// Cells 0 and 3 sit at (-170,-170) and (-10,-170), a distance of 160, giving 5 icons
			// at t=0.2, 0.4 up to 1.0. A pair less than 30 units apart gets no icons.
			int legth = (int)(distance / 30.0);
			for (int k = 0; k < legth; k++) {
				float t = 1f / (float)legth * (float)(k + 1);
				GameObject obj = UnityEngine.Object.Instantiate<GameObject> (this.icon.gameObject, this.footGroup.transform);
				int offSet = k % 2;
				Vector2 dis = firstPos - secondPos;
				// (dis.y, -dis.x) turns dis by 90 degrees clockwise, and the result is normalised
				// and then scaled to 30 units.
				Vector2 vertical = new Vector2 (dis.y, -dis.x).normalized * 30f;
				Vector2 pos = (offSet == 0) ? Vector2.Lerp (firstPos, secondPos, t) : Vector2.Lerp (firstPos + vertical, secondPos + vertical, t);
				float x2 = pos.x;
				float y = pos.y;
				float heading = this.GetAngle (firstPos, secondPos);
				if (heading < 0f) {
					heading += 360f;
				}
				obj.transform.localPosition = new Vector2 (x2, y);
				obj.transform.localEulerAngles = new Vector3 (0f, 0f, heading - (float)((offSet == 0) ? 95 : 75));
				obj.SetActive (true);
				// Each icon adds 0.2 s, so the 5-icon example takes 1 s and longer trails take
				// proportionally longer.
				yield return new WaitForSeconds (0.2f);
			}
		}
		AudioManager.instance.EffectSound_Play (120032, 0.8f, false, 0f);
		AudioManager.instance.EffectSound_Stop (120031);
		yield return new WaitForSeconds (0.2f);
		this.Clean ();
		this.main.JackChen.PlayAnim ("Walk_C");
		yield return new WaitForSeconds (0.6f);
		this.BounsBody.SetActive (true);
		AudioManager.instance.EffectSound_Play (120030, 0.8f, false, 0f);
		yield return new WaitForSeconds (1f);
		this.Bg.sprite = this.Bg_spire [0];
		this.Bg.DOFade (1f, 3f).SetDelay (2f);
		this.Wall_anim.Play ("symbol_bonus1");
		this.main.JackChen.PlayAnim ("Hide");
		this.main.slotMachine.gameObject.SetActive (false);
		// These polling loops hold the sequence until each legacy Animation clip stops, so the
		// clips play in the order bonus1, bonus2, bonus4.
		while (this.Wall_anim.IsPlaying ("symbol_bonus1")) {
			yield return null;
		}
		yield return new WaitForSeconds (2f);
		this.Wall_anim.Play ("symbol_bonus2");
		while (this.Wall_anim.IsPlaying ("symbol_bonus2")) {
			yield return null;
		}
		this.main.JackChen.BlackIdle ();
		yield return new WaitForSeconds (1f);
		this.Wall_anim.Play ("symbol_bonus4");
		AudioManager.instance.BGM_Change (120006, 0.8f, true);
		while (this.Wall_anim.IsPlaying ("symbol_bonus4")) {
			yield return null;
		}
		for (int l = 0; l < data.Count; l++) {
			this.slot.symbolImages [l / 3] [2 - l % 3].color = Color.white;
		}
		yield return new WaitForSeconds (1f);
		// Ramps the tint alpha from 0.05 to about 1 in 0.05 steps, one per frame, over roughly 20
		// frames; ChageTomb then runs while the screen is covered.
		float _time = 0f;
		this.WhiteMask.gameObject.SetActive (true);
		this.WhiteMask.material.SetColor ("_TintColor", new Color (0f, 0f, 0f, 1f));
		while (_time < 1f) {
			_time += 0.05f;
			this.WhiteMask.material.SetColor ("_TintColor", new Color (0f, 0f, 0f, _time));
			yield return null;
		}
		this.ChageTomb ();
		this.BounsBody.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		// The reverse ramp uses 0.02 steps, roughly 50 frames, fading the tint and easing _Size
		// from 5 and _Vibrancy from 1 toward 0.
		_time = 1f;
		while (_time > 0f) {
			this.WhiteMask.material.SetColor ("_TintColor", new Color (0f, 0f, 0f, _time));
			this.WhiteMask.material.SetFloat ("_Size", _time * 5f);
			this.WhiteMask.material.SetFloat ("_Vibrancy", _time);
			_time -= 0.02f;
			yield return null;
		}
		this.WhiteMask.gameObject.SetActive (false);
		yield break;
	}

	/// <summary>
	/// Resets SorceNum to 0 and seeds BounsNum from FreeSpinCount before the first free spin.
	/// InvokeRepeating finds CheackLight by its string name, so renaming that method silently stops
	/// the sweep; BackNormalGame cancels it the same way.
	/// </summary>
	private void ChageTomb ()
	{
		this.main.SorceNum = 0;
		this.BounsTitle.text = "FREE GAME";
		this.main.BounsNum = this.main.FreeSpinCount;
		this.Bg.sprite = this.Bg_spire [1];
		this.JackHand.SetActive (true);
		this.Title.SetActive (false);
		this.FreeGame_img.gameObject.SetActive (false);
		this.main.slotMachine.gameObject.SetActive (true);
		this.MachineLight.transform.localPosition = new Vector3 (0f, -655f, 0f);
		this.MachineLight.transform.parent.gameObject.SetActive (true);
		this.WhiteMask.material.SetColor ("_TintColor", Color.black);
		this.WhiteMask.material.SetFloat ("_Size", 5f);
		this.WhiteMask.material.SetFloat ("_Vibrancy", 1f);
		base.InvokeRepeating ("CheackLight", 3f, 3f);
		new InvokeCoroutine (this, 3f, delegate ()
		{
			PlayFreeSpin ();
		});
	}

	public void PlayFreeSpin ()
	{
		this.main.FreeSpin ();
	}

	/// <summary>
	/// Fades the board in over 0.5 s, waits 3 s, then closes the mask, restores the normal layout
	/// and stops the sweep. When the mask reopens, JPWinUI.HaveBigWin decides between ShowBigWin
	/// and SetAllAnswer.
	/// </summary>
	public void BackNormalGame ()
	{
		AudioManager.instance.BGM_Change (120033, 0.8f, true);
		this.Borad.gameObject.SetActive (true);
		this.BoradText.text = this.main.SorceNum.ToString ("N0");
		this.BoradText.color = new Color (1f, 1f, 1f, 0f);
		this.BoradImgae.color = new Color (1f, 1f, 1f, 0f);
		this.Borad.GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
		this.BoradText.DOFade (1f, 0.5f);
		this.BoradImgae.DOFade (1f, 0.5f);
		this.Borad.GetComponent<Image> ().DOFade (0.5f, 0.5f);
		new InvokeCoroutine (this, 3f, delegate ()
		{
			AlphaMaskUI.Instance.Toggle (false, 1f, AlphaMaskUI.MaskType.Normal, delegate ()
			{
				this.Borad.gameObject.SetActive (false);
				this.Bg.color = new Color (1f, 1f, 1f, 0f);
				this.JackHand.SetActive (false);
				this.Title.SetActive (true);
				this.MachineLight.transform.parent.gameObject.SetActive (false);
				base.CancelInvoke ("CheackLight");
				this.BounsTitle.text = StringTable_AMFConfig.instance.GetString (1906702);
				AlphaMaskUI.Instance.Toggle (true, 1f, AlphaMaskUI.MaskType.Normal, delegate ()
				{
					if (JPWinUI.HaveBigWin (this.main.SorceNum, this.main.BetSetting.BetMoney)) {
						AudioManager.instance.BGM_Change (120007, 0.8f, true);
						this.main.ShowBigWin (this.main.SorceNum);
					} else {
						this.main.SetAllAnswer ();
						AudioManager.instance.BGM_Change (120007, 0.8f, true);
					}
				});
				// The board text already holds SorceNum formatted as a string, so this overwrite
				// does not change what the board shows.
				this.main.SorceNum = this.main.toaltScore;
			});
		});
	}

	/// <summary>
	/// x = column*160-170 and y = row*140-170, with 3 rows per column; index 7 is column 2 row 1,
	/// giving (150,-30).
	/// </summary>
	private Vector2 GetPos (int index)
	{
		return new Vector2 {
			x = (float)(index / 3 * 160 - 170),
			y = (float)(index % 3 * 140 - 170)
		};
	}

	/// <summary>
	/// Destroy is delayed 0.5 s to match the fade, so children stay in place during the loop and
	/// index i stays valid. Every child not named Foot must carry an Image.
	/// </summary>
	public void Clean ()
	{
		for (int i = 0; i < this.footGroup.transform.childCount; i++) {
			if (this.footGroup.transform.GetChild (i).name != "Foot") {
				UnityEngine.UI.Image comp = this.footGroup.transform.GetChild (i).gameObject.GetComponent<UnityEngine.UI.Image> ();
				comp.DOFade (0f, 0.5f);
				UnityEngine.Object.Destroy (comp.gameObject, 0.5f);
			}
		}
	}

	/// <summary>
	/// Runs every 3 s. If no sweep is playing, Random.Range(0,10) yields 0..9, so values below 5
	/// start a sweep half the time, moving the light from y=-655 to y=650 in 1 s.
	/// </summary>
	private void CheackLight ()
	{
		if (this.lightTween == null || !this.lightTween.IsPlaying ()) {
			int num = UnityEngine.Random.Range (0, 10);
			if (num < 5) {
				this.MachineLight.transform.localPosition = new Vector3 (0f, -655f, 0f);
				this.lightTween = this.MachineLight.transform.DOLocalMoveY (650f, 1f, false);
				this.lightTween.Play ();
			}
		}
	}

	/// <summary>
	/// 57.29578 is degrees per radian, and negative angles are folded into 0..360; from (0,0) to
	/// (0,-1) Atan2 gives -90, returned as 270.
	/// </summary>
	private float GetAngle (Vector2 this_, Vector2 to)
	{
		Vector2 vector = to - this_;
		float num = Mathf.Atan2 (vector.y, vector.x) * 57.29578f;
		if (num < 0f) {
			num += 360f;
		}
		return num;
	}

	/// <summary>
	/// Index 0 is set during StartShow and index 1 by ChageTomb, so at least two sprites are
	/// needed.
	/// </summary>
	public Sprite[] Bg_spire;

	public Image WhiteMask;

	public Image MachineLight;

	/// <summary>
	/// Must hold clips named symbol_bonus1, symbol_bonus2 and symbol_bonus4.
	/// </summary>
	public Animation Wall_anim;

	public Image FreeGame_img;

	public Ball_GameMain main;

	/// <summary>
	/// One renderer per grid cell, indexed like data; material slot 1 receives the cell texture and
	/// tint.
	/// </summary>
	public SkinnedMeshRenderer[] BlockSkin;

	public Ball_SlotMachine slot;

	public GameObject BounsBody;

	public Image Bg;

	public Text BounsTitle;

	public GameObject Borad;

	public Text BoradText;

	public Image BoradImgae;

	public GameObject Title;

	public GameObject JackHand;

	public GameObject LightFx;

	public AnimationCurve Curve;

	/// <summary>
	/// Template cloned into footGroup for each trail step.
	/// </summary>
	public Image icon;

	public GameObject footGroup;

	private int NormalScoreTemp;

	/// <summary>
	/// CheackLight starts a new sweep only when this is null or no longer playing.
	/// </summary>
	private Tween lightTween;
}
