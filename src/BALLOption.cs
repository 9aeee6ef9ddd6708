/*
 * Serializable option type with no members beyond SlotOptionBase; CBALLSpinRequest carries it.
 */
using System;

[Serializable]
public class BALLOption : SlotOptionBase
{
}
