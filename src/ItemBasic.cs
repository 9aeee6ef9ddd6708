/*
 * Describes one item type: IDs, name, whether it needs a target, type and class, a description,
 * stackability, a refine expire time and a list of refine crystal costs held as strings. It can be
 * built empty, copied from another ItemBasic, or filled from raw values where the cost list
 * arrives as an object array.
 */
using System.Collections.Generic;

public class ItemBasic
{
	private string itemId;

	private string iconId;

	private string name;

	private bool needTarget;

	private int type;

	private int classId;

	private string functionDesc;

	private bool stackable;

	private int refineExpireTime;

	private List<string> refineCrystalCostList;

	public ItemBasic()
	{
	}

	/// <summary>
	/// Copies each field through the source's getters, so basic must not be null. The cost list is
	/// copied by reference, so the new item and the source share one list and a change to it shows
	/// in both.
	/// </summary>
	public ItemBasic(ItemBasic basic)
	{
		this.itemId = basic.getItemId();
		this.iconId = basic.getIconId();
		this.name = basic.getName();
		this.needTarget = basic.isNeedTarget();
		this.type = basic.getType();
		this.classId = basic.getClassId();
		this.functionDesc = basic.getFunctionDesc();
		this.stackable = basic.getStackable();
		this.refineExpireTime = basic.getRefineExpireTime();
		this.refineCrystalCostList = basic.getRefineCrystalCostList();
	}

	public ItemBasic(string a_itemId, string a_iconId, string a_name, bool a_needTarget, int a_type, int a_classId, string a_functionDesc, bool a_stackable, int a_refineExpireTime, object[] a_refineCrystalCostList)
	{
		this.itemId = a_itemId;
		this.iconId = a_iconId;
		this.name = a_name;
		this.needTarget = a_needTarget;
		this.type = a_type;
		this.classId = a_classId;
		this.functionDesc = a_functionDesc;
		this.stackable = a_stackable;
		this.refineExpireTime = a_refineExpireTime;
		// A null array leaves the list null rather than empty, so readers of
		// getRefineCrystalCostList must handle null.
		if (a_refineCrystalCostList != null)
		{
			this.refineCrystalCostList = new List<string>();
			for (int i = 0; i < a_refineCrystalCostList.Length; i++)
			{
				// Turns each element into a string with ToString, so an array holding 5 and 10
				// becomes "5" and "10"; a null element throws NullReferenceException.
				this.refineCrystalCostList.Add(a_refineCrystalCostList[i].ToString());
			}
		}
	}

	public string getName()
	{
		return name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public bool isNeedTarget()
	{
		return needTarget;
	}

	public void setNeedTarget(bool needTarget)
	{
		this.needTarget = needTarget;
	}

	public string getIconId()
	{
		return iconId;
	}

	public void setIconId(string iconId)
	{
		this.iconId = iconId;
	}

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public string getItemId()
	{
		return itemId;
	}

	public void setItemId(string itemId)
	{
		this.itemId = itemId;
	}

	public int getClassId()
	{
		return classId;
	}

	public void setClassId(int classId)
	{
		this.classId = classId;
	}

	public string getFunctionDesc()
	{
		return functionDesc;
	}

	public void setFunctionDesc(string functionDesc)
	{
		this.functionDesc = functionDesc;
	}

	public bool getStackable()
	{
		return stackable;
	}

	public void setStackable(bool stackable)
	{
		this.stackable = stackable;
	}

	public int getRefineExpireTime()
	{
		return refineExpireTime;
	}

	public void setRefineExpireTime(int refineExpireTime)
	{
		this.refineExpireTime = refineExpireTime;
	}

	public List<string> getRefineCrystalCostList()
	{
		return refineCrystalCostList;
	}

	/// <summary>
	/// Stores the given list itself, null included, with no copy.
	/// </summary>
	public void setRefineCrystalCostList(List<string> refineCrystalCostList)
	{
		this.refineCrystalCostList = refineCrystalCostList;
	}
}
