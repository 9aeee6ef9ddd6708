/*
 * Declares an empty component with no behaviour; it can only mark a GameObject.
 */
using UnityEngine;

public class GameStartSetting : MonoBehaviour
{
}
