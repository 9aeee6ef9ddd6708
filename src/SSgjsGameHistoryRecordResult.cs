using System.Collections;
using System.Collections.Generic;
using UnityEngine;





/// <summary>
/// History reply that keeps the current no-bonus count and current per-day stats apart from the
/// earlier ones. getUnopen and getHistory put each current value in front of its earlier list.
/// setUnopen and setHistory split such a merged list back apart, so a get followed by a set
/// restores the fields.
/// </summary>
public class SSgjsGameHistoryRecordResult : IHistoryDataResponse, IErrorCode, IResultMessageBase
{
	private int errorCode;

	private int noBonusCount;

	private List<int> prevNoBonusCountList = new List<int>();

	private SgjsStasticPerDay stastic = new SgjsStasticPerDay();

	private List<SgjsStasticPerDay> prevStasticList = new List<SgjsStasticPerDay>();

	public SSgjsGameHistoryRecordResult()
	{
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public int getNoBonusCount()
	{
		return noBonusCount;
	}

	public void setNoBonusCount(int noBonusCount)
	{
		this.noBonusCount = noBonusCount;
	}

	public List<int> getPrevNoBonusCountList()
	{
		return prevNoBonusCountList;
	}

	public void setPrevNoBonusCountList(List<int> prevNoBonusCountList)
	{
		this.prevNoBonusCountList = prevNoBonusCountList;
	}

	public List<SgjsStasticPerDay> getPrevStasticList()
	{
		return prevStasticList;
	}

	public void setPrevStasticList(List<SgjsStasticPerDay> prevStasticList)
	{
		this.prevStasticList = prevStasticList;
	}

	public SgjsStasticPerDay getStastic()
	{
		return stastic;
	}

	public void setStastic(SgjsStasticPerDay stastic)
	{
		this.stastic = stastic;
	}

	public List<int> getUnopen()
	{
		// Builds a new list, so callers may change it freely. For example, noBonusCount 7 with
		// earlier counts [3, 5] gives [7, 3, 5].
		List<int> list = new List<int>(prevNoBonusCountList);
		list.Insert(0, noBonusCount);
		return list;
	}

	public IList getHistory()
	{
		List<SgjsStasticPerDay> list;
		// If the earlier list is null, the result is still a one-item list holding the current
		// stats.
		if (prevStasticList != null)
		{
			list = new List<SgjsStasticPerDay>(prevStasticList);
			list.Insert(0, stastic);
		}
		else
		{
			list = new List<SgjsStasticPerDay>();
			list.Add(stastic);
		}
		return list;
	}

	public void setUnopen(List<int> obj)
	{
		// Works on the caller's list directly: it removes the first item and then keeps that same
		// list, so passing [7, 3, 5] leaves the caller holding [3, 5]. An empty list only logs a
		// message and leaves noBonusCount as it was.
		List<int> list = obj;
		if (list.Count > 0)
		{
			noBonusCount = list[0];
			list.RemoveAt(0);
		}
		else
		{
			Debug.Log("沒有資料!!!");
		}
		prevNoBonusCountList = list;
	}

	public void setHistory(IList obj)
	{
		// Copies the list first, so the caller's list stays whole. obj must be a
		// List<SgjsStasticPerDay>, or the cast throws InvalidCastException.
		List<SgjsStasticPerDay> list = new List<SgjsStasticPerDay>((List<SgjsStasticPerDay>)obj);
		if (list.Count > 0)
		{
			stastic = list[0];
			list.RemoveAt(0);
		}
		else
		{
			Debug.Log("沒有資料!!!");
		}
		prevStasticList = list;
	}

	public void setHistoryReverse()
	{
	}
}
