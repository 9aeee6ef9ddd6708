/*
 * Serializable holder for one wheel index in a big wild result.
 */
using System;

[Serializable]
public class BALLBigWild
{
	public int wheelidx;
}
