/*
 * Serializable holder for refill data, kept as a nested list of ints named wheel.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLFillSymbolDataData
{
	public List<List<int>> wheel;
}
