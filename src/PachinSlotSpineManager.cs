/*
 * Swaps which Spine skeleton and Animator controller this display uses when the A or S key is
 * released, applying entry 0 or entry 1 of two parallel serialized arrays.
 */
using UnityEngine;

using Spine;
using Spine.Unity;

public class PachinSlotSpineManager : MonoBehaviour
{
    /// <summary>
    /// Paired with m_Animator by index, so both need at least two entries for the S key to work.
    /// </summary>
    [SerializeField] private SkeletonDataAsset[] m_DataAsset;
    [SerializeField] private RuntimeAnimatorController[] m_Animator;

    [SerializeField] private SkeletonAnimation m_SkeletonAnim;
    [SerializeField] private Animator m_ShowAnimator;
	// Use this for initialization
	void Start ()
    {		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyUp(KeyCode.A))
        {
            m_SkeletonAnim.skeletonDataAsset = m_DataAsset[0];
            m_SkeletonAnim.Initialize(true);
            m_ShowAnimator.runtimeAnimatorController = m_Animator[0];
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            m_SkeletonAnim.skeletonDataAsset = m_DataAsset[1];
            m_SkeletonAnim.Initialize(true);
            m_ShowAnimator.runtimeAnimatorController = m_Animator[1];

        }
    }
}
