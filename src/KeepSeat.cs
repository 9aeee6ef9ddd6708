using UnityEngine;

/// <summary>
/// The kept-seats area of the seat list: one SeatKeepSet per entry of the player's kept seats.
/// </summary>
public class KeepSeat : MonoBehaviour
{
    public SeatKeepSet[] keeps;
}
