/*
 * Serializable history request adding nothing to SlotBasicGameMessageRequest.
 */
using System;

[Serializable]
public class CBALLHistoryDataRequest : SlotBasicGameMessageRequest
{
}
