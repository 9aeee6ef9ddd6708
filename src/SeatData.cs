/*
 * Caches one user's seat information for several game kinds: a shared UniformSeatData, keyed seat
 * dictionaries, float bar values and int seat totals, each exposed through a plain property.
 * CurrentSeatData creates an empty UniformSeatData on its first read. Every SeatData constructor
 * runs all actions registered in the static SeatList.resetDic. That dictionary belongs to the
 * type, not the instance, so its hooks run each time any instance is created.
 */
using UG;
using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.Serialization;

public class SeatData
{
	private UniformSeatData m_SeatData;

	private Dictionary<string, MGDHSeatData> m_dicMGDHFREESeatList;

	private Dictionary<string, MGDHSeatData> m_dicMGDHNORMALSeatList;

	private Dictionary<string, MGDHSeatData> m_dicMGDHRICHSeatList;

	/// <summary>
	/// Public and created empty with each instance; the class itself never adds to it, so callers
	/// fill it.
	/// </summary>
	public Dictionary<string, int> TotalDictionary = new Dictionary<string, int>();

	public Dictionary<string, float> SeatBarValueDictionary = new Dictionary<string, float>();

	private float m_dicMGDHFreeSeatBarValue;

	private float m_dicMGDHNormalSeatBarValue;

	private float m_dicMGDHRichSeatBarValue;

	private int m_MGDHFREEseattotal;

	private int m_MGDHNORMALseattotal;

	private int m_MGDHRICHseattotal;

	private Dictionary<string, SSGJSSeatInfo> m_dicSGJSSeatList;

	private float m_dicSGJSSeatBarValue;

	private int m_SGJSseattotal;

	private Dictionary<string, Slot3X3HalloweenSeatData> m_dicHalloweenSeatList;

	private float m_dicHalloweenSeatBarValue;

	private int m_Halloweenseattotal;

	private List<SimpleKeepData> m_KeepSeatdata;

	private float m_FruitSeatBarValue;

	private float m_XiangSeatBarValue;

	private float m_LNSNSeatBarValue;

	private float m_ZcjbSeatBarValue;

	private int m_Fruitseattotal;

	private int m_Xiangseattotal;

	private int m_LNSNseattotal;

	private int m_Zcjbseattotal;

	/// <summary>
	/// Returns the stored total; when it is zero the getter writes zero back, so a read never
	/// changes the value.
	/// </summary>
	public int LNSNseattotal
	{
		get
		{
			if (this.m_LNSNseattotal != 0)
			{
				return this.m_LNSNseattotal;
			}
			this.m_LNSNseattotal = 0;
			return this.m_LNSNseattotal;
		}
		set
		{
			this.m_LNSNseattotal = value;
		}
	}

	/// <summary>
	/// Same as LNSNseattotal, but a zero total also writes a fixed debug message each time it is
	/// read.
	/// </summary>
	public int Zcjbseattotal
	{
		get
		{
			if (this.m_Zcjbseattotal != 0)
			{
				return this.m_Zcjbseattotal;
			}
			this.m_Zcjbseattotal = 0;
			Debuger.Log("NoFruitSeattotal;");
			return this.m_Zcjbseattotal;
		}
		set
		{
			this.m_Zcjbseattotal = value;
		}
	}

	public int Xiangseattotal
	{
		get
		{
			if (this.m_Xiangseattotal != 0)
			{
				return this.m_Xiangseattotal;
			}
			this.m_Xiangseattotal = 0;
			Debuger.Log("NoFruitSeattotal;");
			return this.m_Xiangseattotal;
		}
		set
		{
			this.m_Xiangseattotal = value;
		}
	}

	public int Fruitseattotal
	{
		get
		{
			if (this.m_Fruitseattotal != 0)
			{
				return this.m_Fruitseattotal;
			}
			this.m_Fruitseattotal = 0;
			Debuger.Log("NoFruitSeattotal;");
			return this.m_Fruitseattotal;
		}
		set
		{
			this.m_Fruitseattotal = value;
		}
	}

	public int SGJSseattotal
	{
		get
		{
			return this.m_SGJSseattotal;
		}
		set
		{
			this.m_SGJSseattotal = value;
		}
	}

	public int Halloweenseattotal
	{
		get
		{
			return this.m_Halloweenseattotal;
		}
		set
		{
			this.m_Halloweenseattotal = value;
		}
	}

	public int MGDHFREEseattotal
	{
		get
		{
			return this.m_MGDHFREEseattotal;
		}
		set
		{
			this.m_MGDHFREEseattotal = value;
		}
	}

	public int MGDHNORMALseattotal
	{
		get
		{
			return this.m_MGDHNORMALseattotal;
		}
		set
		{
			this.m_MGDHNORMALseattotal = value;
		}
	}

	public int MGDHRICHseattotal
	{
		get
		{
			return this.m_MGDHRICHseattotal;
		}
		set
		{
			this.m_MGDHRICHseattotal = value;
		}
	}

	/// <summary>
	/// Created on first read, so this never returns null. Assigning null makes the next read build
	/// a new, empty UniformSeatData.
	/// </summary>
	public UniformSeatData CurrentSeatData
	{
		get
		{
			if (this.m_SeatData != null)
			{
				return this.m_SeatData;
			}
			Debuger.Log("User seat data init.");
			this.m_SeatData = new UniformSeatData();
			return this.m_SeatData;
		}
		set
		{
			this.m_SeatData = value;
		}
	}

	/// <summary>
	/// Unlike CurrentSeatData, this has no lazy creation and stays null until a caller assigns a
	/// list.
	/// </summary>
	public List<SimpleKeepData> KeepSeatList
	{
		get
		{
			return this.m_KeepSeatdata;
		}
		set
		{
			this.m_KeepSeatdata = value;
		}
	}

	public float MGDHFreeSeatBarValue
	{
		get
		{
			return this.m_dicMGDHFreeSeatBarValue;
		}
		set
		{
			this.m_dicMGDHFreeSeatBarValue = value;
		}
	}

	public float MGDHNormalSeatBarValue
	{
		get
		{
			return this.m_dicMGDHNormalSeatBarValue;
		}
		set
		{
			this.m_dicMGDHNormalSeatBarValue = value;
		}
	}

	public float MGDHRichSeatBarValue
	{
		get
		{
			return this.m_dicMGDHRichSeatBarValue;
		}
		set
		{
			this.m_dicMGDHRichSeatBarValue = value;
		}
	}

	public float HalloweenSeatBarValue
	{
		get
		{
			return this.m_dicHalloweenSeatBarValue;
		}
		set
		{
			this.m_dicHalloweenSeatBarValue = value;
		}
	}

	public float FruitSeatBarValue
	{
		get
		{
			return this.m_FruitSeatBarValue;
		}
		set
		{
			this.m_FruitSeatBarValue = value;
		}
	}

	public float XiangSeatBarValue
	{
		get
		{
			return this.m_XiangSeatBarValue;
		}
		set
		{
			this.m_XiangSeatBarValue = value;
		}
	}

	public float LNSNSeatBarValue
	{
		get
		{
			return this.m_LNSNSeatBarValue;
		}
		set
		{
			this.m_LNSNSeatBarValue = value;
		}
	}

	public float ZcjbSeatBarValue
	{
		get
		{
			return this.m_ZcjbSeatBarValue;
		}
		set
		{
			this.m_ZcjbSeatBarValue = value;
		}
	}

	/// <summary>
	/// Runs the shared reset hooks, so building a new SeatData clears whatever state those hooks
	/// control for all users of it.
	/// </summary>
	public SeatData()
	{
		SeatData.SeatList.Reset();
	}

	public class SeatList
	{
		/// <summary>
		/// Keyed by Type, so each type can register at most one reset action; registering again
		/// under the same key needs the indexer, because Add would throw.
		/// </summary>
		public static Dictionary<Type, Action> resetDic = new Dictionary<Type, Action>();

		/// <summary>
		/// Calls each registered action once. The order follows the dictionary's enumeration, which
		/// is not guaranteed. An action that adds or removes entries during the loop makes the
		/// enumerator throw InvalidOperationException.
		/// </summary>
		public static void Reset()
		{
			foreach (Action current in SeatData.SeatList.resetDic.Values)
			{
				current();
			}
		}
	}
}
