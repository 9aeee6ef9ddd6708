/*
 * Serializable spin request carrying a bet count, BALLOption settings and an item string.
 */
using System;

[Serializable]
public class CBALLSpinRequest : SlotBasicGameMessageRequest
{
	public int betcount;

	public BALLOption option;

	public string itemSn;
}
