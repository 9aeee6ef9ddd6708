/*
 * Each time this object is enabled, it resets a Spine UI skeleton and plays the animation named by
 * LineID once, at six times speed.
 */
using Spine.Unity;
using UnityEngine;

public class Elf_RunLine : MonoBehaviour
{
	public int LineID;

	public SkeletonGraphic m_Graphic;

	private bool isFirst = true;

	private void Awake()
	{
		isFirst = true;
	}

	private void OnEnable()
	{
		m_Graphic.gameObject.SetActive(true);
		// The reset and cleared tracks keep a pose left over from an earlier run from showing.
		m_Graphic.Skeleton.SetToSetupPose();
		m_Graphic.AnimationState.ClearTracks();
		m_Graphic.AnimationState.SetAnimation(0, LineID.ToString(), false).timeScale = 6f;
	}
}
