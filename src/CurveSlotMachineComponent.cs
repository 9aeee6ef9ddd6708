/*
 * Exposes the serialized CurveSlotMachine through a read-only slotMachine property.
 */
using UnityEngine;

public class CurveSlotMachineComponent:MonoBehaviour
{
    [SerializeField]
    private CurveSlotMachine SlotMachine;

    public CurveSlotMachine slotMachine
    {
        get
        {
            return SlotMachine;
        }
    }
}
