/*
 * Empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerInfo : MonoBehaviour {

}
