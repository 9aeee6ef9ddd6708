using System;
using System.Collections.Generic;
using UnityEngine;

public class Ball_EffectPool : MonoBehaviour
{
	/// <summary>
	/// Returns the first inactive effect whose name matches the type, or null if every one is in
	/// use. A returned effect switches itself off after its particle duration, whether or not the
	/// caller activates it.
	/// </summary>
	public GameObject GetEffect (Ball_EffectPool.EffectType type)
	{
		// Fills the pool if GetEffect runs before Start has done so.
		if (this.Effect_Pool == null) {
			this.Effect_Pool = new List<GameObject> ();
		}
		if (this.Effect_Pool.Count == 0) {
			this.CreatEffect ();
		}
		for (int i = 0; i < this.Effect_Pool.Count; i++) {
			// Matching by name works because CreatEffect names each clone after its type.
			if (this.Effect_Pool [i].name == type.ToString () && !this.Effect_Pool [i].activeInHierarchy) {
				GameObject target = this.Effect_Pool [i];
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

	private void CreatEffect ()
	{
		// The pool holds 15 each of Dust, Broken and Aim, 5 Bomb, and 3 BigWild, for 53 objects in
		// total.
		for (int i = 0; i < 15; i++) {
			GameObject gameObject = global::UnityEngine.Object.Instantiate<GameObject> (this.DropDust, this.EffectGroup.transform, false);
			gameObject.SetActive (false);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = gameObject.transform.localScale;
			gameObject.name = Ball_EffectPool.EffectType.Dust.ToString ();
			this.Effect_Pool.Add (gameObject);
			GameObject gameObject2 = global::UnityEngine.Object.Instantiate<GameObject> (this.BrokenEffect, this.EffectGroup.transform, false);
			gameObject2.SetActive (false);
			gameObject2.transform.localPosition = this.BrokenEffect.transform.localPosition;
			gameObject2.transform.localScale = this.BrokenEffect.transform.localScale;
			gameObject2.name = Ball_EffectPool.EffectType.Broken.ToString ();
			this.Effect_Pool.Add (gameObject2);
			GameObject gameObject3 = global::UnityEngine.Object.Instantiate<GameObject> (this.AimEffect, this.EffectGroup.transform, false);
			gameObject3.SetActive (false);
			gameObject3.transform.localPosition = this.AimEffect.transform.localPosition;
			gameObject3.name = Ball_EffectPool.EffectType.Aim.ToString ();
			gameObject3.transform.localScale = gameObject3.transform.localScale;
			this.Effect_Pool.Add (gameObject3);
		}
		for (int j = 0; j < 5; j++) {
			GameObject gameObject4 = global::UnityEngine.Object.Instantiate<GameObject> (this.BombEffect, this.EffectGroup.transform, false);
			gameObject4.SetActive (false);
			gameObject4.transform.localPosition = Vector3.zero;
			gameObject4.name = Ball_EffectPool.EffectType.Bomb.ToString ();
			gameObject4.transform.localScale = gameObject4.transform.localScale;
			this.Effect_Pool.Add (gameObject4);
		}
		for (int k = 0; k < 3; k++) {
			GameObject gameObject5 = global::UnityEngine.Object.Instantiate<GameObject> (this.BigWildEffect, this.EffectGroup.transform, false);
			gameObject5.SetActive (false);
			gameObject5.transform.localPosition = Vector3.zero;
			gameObject5.name = Ball_EffectPool.EffectType.BigWild.ToString ();
			gameObject5.transform.localScale = gameObject5.transform.localScale;
			this.Effect_Pool.Add (gameObject5);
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
