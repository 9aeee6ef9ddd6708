/*
 * Keeps reusable particle effect objects so callers take an existing copy instead of instantiating
 * one. The pool is filled once, by Start or by the first GetEffect call: 15 each of Dust, Broken
 * and Aim, 5 Bomb and 3 BigWild, all inactive under EffectGroup and named after their EffectType.
 * GetEffect returns an inactive copy of the requested type and schedules it to deactivate after
 * its particle duration; that deactivation is what makes the copy available again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ball_EffectPool : MonoBehaviour
{
	/// <summary>
	/// Lookup matches the object name against the enum name, so renaming either breaks it. The pool
	/// never grows: asking for a sixth Bomb while five are active returns null.
	/// </summary>
	public GameObject GetEffect (Ball_EffectPool.EffectType type)
	{
		if (this.Effect_Pool == null) {
			this.Effect_Pool = new List<GameObject> ();
		}
		// Fills only when empty, so calling both Start and GetEffect never duplicates copies.
		if (this.Effect_Pool.Count == 0) {
			this.CreatEffect ();
		}
		for (int i = 0; i < this.Effect_Pool.Count; i++) {
			if (this.Effect_Pool [i].name == type.ToString () && !this.Effect_Pool [i].activeInHierarchy) {
				GameObject target = this.Effect_Pool [i];
				// The timer starts at hand-out, not at activation. A copy the caller has not yet
				// activated still looks free, so two calls before activation can return the same
				// object.
				new InvokeCoroutine (this, this.Effect_Pool [i].GetComponent<ParticleSystem> ().main.duration, delegate ()
				{
					target.SetActive (false);
				});
				return this.Effect_Pool [i];
			}
		}
		return null;
	}

	private void Start ()
	{
		if (this.Effect_Pool == null) {
			this.Effect_Pool = new List<GameObject> ();
		}
		if (this.Effect_Pool.Count == 0) {
			this.CreatEffect ();
		}
	}

	/// <summary>
	/// Each prefab needs a ParticleSystem, because GetEffect reads its duration. Dust, Bomb and
	/// BigWild copies start at local zero, while Broken and Aim copy their prefab's local position.
	/// </summary>
	private void CreatEffect ()
	{
		for (int i = 0; i < 15; i++) {
			GameObject dust = global::UnityEngine.Object.Instantiate<GameObject> (this.DropDust, this.EffectGroup.transform, false);
			dust.SetActive (false);
			dust.transform.localPosition = Vector3.zero;
			dust.transform.localScale = dust.transform.localScale;
			dust.name = Ball_EffectPool.EffectType.Dust.ToString ();
			this.Effect_Pool.Add (dust);
			GameObject broken = global::UnityEngine.Object.Instantiate<GameObject> (this.BrokenEffect, this.EffectGroup.transform, false);
			broken.SetActive (false);
			broken.transform.localPosition = this.BrokenEffect.transform.localPosition;
			broken.transform.localScale = this.BrokenEffect.transform.localScale;
			broken.name = Ball_EffectPool.EffectType.Broken.ToString ();
			this.Effect_Pool.Add (broken);
			GameObject aim = global::UnityEngine.Object.Instantiate<GameObject> (this.AimEffect, this.EffectGroup.transform, false);
			aim.SetActive (false);
			aim.transform.localPosition = this.AimEffect.transform.localPosition;
			aim.name = Ball_EffectPool.EffectType.Aim.ToString ();
			aim.transform.localScale = aim.transform.localScale;
			this.Effect_Pool.Add (aim);
		}
		for (int j = 0; j < 5; j++) {
			GameObject bomb = global::UnityEngine.Object.Instantiate<GameObject> (this.BombEffect, this.EffectGroup.transform, false);
			bomb.SetActive (false);
			bomb.transform.localPosition = Vector3.zero;
			bomb.name = Ball_EffectPool.EffectType.Bomb.ToString ();
			bomb.transform.localScale = bomb.transform.localScale;
			this.Effect_Pool.Add (bomb);
		}
		for (int k = 0; k < 3; k++) {
			GameObject bigWild = global::UnityEngine.Object.Instantiate<GameObject> (this.BigWildEffect, this.EffectGroup.transform, false);
			bigWild.SetActive (false);
			bigWild.transform.localPosition = Vector3.zero;
			bigWild.name = Ball_EffectPool.EffectType.BigWild.ToString ();
			bigWild.transform.localScale = bigWild.transform.localScale;
			this.Effect_Pool.Add (bigWild);
		}
	}

	public GameObject DropDust;

	public GameObject BrokenEffect;

	public GameObject AimEffect;

	public GameObject BombEffect;

	public GameObject ScatterEffect;

	public GameObject BigWildEffect;

	public GameObject ShineEffect;

	public GameObject EffectGroup;

	private List<GameObject> Effect_Pool;

	public enum EffectType
	{
		Dust,
		Broken,
		Bomb,
		Aim,
		BigWild
	}
}
