/*
 * Describes one item: serial, item id, count, refine end time and level, expire time, and a list
 * of dynamic values. Each value is an auto-property, and the get/set methods read and write those
 * same properties, so both ways of access always agree.
 */
using System;
using System.Collections.Generic;

public class SSimpleItem
{
	public SSimpleItem ()
	{
	}

    /// <summary>
    /// Copy constructor: takes each value from data through its getters; dynamicValues ends up as
    /// the same list object, not a copy, and a null data throws.
    /// </summary>
    public SSimpleItem(SSimpleItem data)
    {
		sn = data.getSn();
		itemId = data.getItemId();
		count = data.getCount();
		refineEndTime = data.getRefineEndTime();
		refineLevel = data.getRefineLevel();
		expireTime = data.getExpireTime();
		dynamicValues = data.getDynamicValues();
	}

	public string sn { get; set; }
	public string itemId { get; set; }
	public int count {
		get;
		set;
	}
	public long refineEndTime { get; set; }
	public int refineLevel { get; set; }
	public long expireTime {
		get; set; }
	/// <summary>
	/// Holds objects of any type; nothing here checks what they are.
	/// </summary>
	public List<Object> dynamicValues { get; set; }
	public String getSn ()
	{
		return sn;
	}

	public void setSn (String sn)
	{
		this.sn = sn;
	}

	public String getItemId ()
	{
		return itemId;
	}

	public void setItemId (String itemId)
	{
		this.itemId = itemId;
	}

	public int getCount ()
	{
		return count;
	}

	public void setCount (int count)
	{
		this.count = count;
	}

	public long getRefineEndTime ()
	{
		return refineEndTime;
	}

	public void setRefineEndTime (long refineEndTime)
	{
		this.refineEndTime = refineEndTime;
	}

	public int getRefineLevel ()
	{
		return refineLevel;
	}

	public void setRefineLevel (int refineLevel)
	{
		this.refineLevel = refineLevel;
	}

	public long getExpireTime ()
	{
		return expireTime;
	}

	public void setExpireTime (long expireTime)
	{
		this.expireTime = expireTime;
	}

	public List<Object> getDynamicValues ()
	{
		return dynamicValues;
	}

	public void setDynamicValues (List<Object> dynamicValues)
	{
		this.dynamicValues = dynamicValues;
	}
}
