/*
 * Serializable record of one free game round, holding a multiplier, retrigger count, screen, way
 * and scatter results, Bouns entries, wild positions and a score.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLBounsData
{
	public int mul;

	public int retrigglecount;

	public List<int> screen;

	public BALLWayResult wayResult;

	public List<Bouns> bonus;

	public List<int> wild;

	public BALLScatterResult scatterResult;

	public int score;
}
