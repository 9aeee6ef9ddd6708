/*
 * Holds one payline's ID, its (x, y) point rows and its draw color.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class WukongLineData : SerializedMonoBehaviour
{
    [SerializeField]
    public int LineID;

    [SerializeField]
    public int[,] LinePos;

    [SerializeField]
    public Color Color;

}
