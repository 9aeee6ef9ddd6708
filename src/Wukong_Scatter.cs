/*
 * Holds a slot machine reference and scatter animators for the Inspector.
 */
using DG.Tweening;
using Framework.Utilities;
using UnityEngine;
using UnityEngine.UI;
public class Wukong_Scatter : MonoBehaviour
{
    public WukongSlotMachine slotMachine;
    public Animator[] m_Scatters;
}
