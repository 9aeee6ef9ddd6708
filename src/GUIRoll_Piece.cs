/*
 * Value type describing one roll piece by int id, a target flag and a byte kind from 0 to 255.
 */
using UnityEngine;

public struct GUIRoll_Piece
{
    public int id;
    public bool target;//false:not ready,true:outside
    public byte kind;
}
