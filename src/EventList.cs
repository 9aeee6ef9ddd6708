/*
 * A List<T> whose Add, Remove and RemoveAt also fire an Action after the change. These hide rather
 * than override the base methods, so calls through a List<T> or interface reference fire nothing.
 * Other mutators such as Insert or Clear also fire nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

//新增自己的List類繼承原本的List
public class EventList<T> : List<T> {

	//動作
	public Action OnAddEvent;
	public Action OnRemoveEvent;
	public Action OnRemoveAtEvent;

	public EventList(IEnumerable<T> list):base(list)
	{
	}

	public EventList()
	{
	}

	/// <summary>
	/// Each call subscribes callback again, so it then runs once per subscription.
	/// </summary>
	public void setAllEvent(Action callback)
	{
		this.OnAddEvent += callback;
		this.OnRemoveEvent += callback;
		this.OnRemoveAtEvent += callback;
	}
	/// <summary>
	/// Returns true only if callback is on all three events. Otherwise it is removed from all three
	/// and false is returned, so setAllEvent can add it afresh.
	/// </summary>
	public bool checkEvent(Action callback)
	{
		Delegate[] tmpOnAddEvent = (OnAddEvent != null) ? OnAddEvent.GetInvocationList () : new Delegate[0];
		Delegate[] tmpOnRemoveEvent = (OnRemoveEvent != null) ? OnRemoveEvent.GetInvocationList () : new Delegate[0];
		Delegate[] tmpOnRemoveAtEvent = (OnRemoveAtEvent != null) ? OnRemoveAtEvent.GetInvocationList () : new Delegate[0];

		if (
			tmpOnAddEvent.Contains (callback) &&
			tmpOnRemoveEvent.Contains (callback) &&
			tmpOnRemoveAtEvent.Contains (callback)
		)
		{
			Debug.Log (string.Format("EventList Action Count : OnAddEvent = {0}, OnRemoveEvent = {1}, OnRemoveAtEvent = {2}",tmpOnAddEvent.Count(),tmpOnRemoveEvent.Count(),tmpOnRemoveAtEvent.Count()));
			return true;
		}

		this.OnAddEvent -= callback;
		this.OnRemoveEvent -= callback;
		this.OnRemoveAtEvent -= callback;
		return false;
	}
	// 新方法　覆蓋原本List的函式
	new public void Add(T item)
	{
		base.Add(item);

		if (OnAddEvent != null)
		{
			OnAddEvent();
		}
	}
	// 新方法　覆蓋原本List的函式
	new public void Remove(T item)
	{
		// The event fires even when item was not in the list.
		base.Remove(item);

		if (OnRemoveEvent != null)
		{
			OnRemoveEvent();
		}
	}
	// 新方法　覆蓋原本List的函式
	new public void RemoveAt(int index)
	{
		base.RemoveAt(index);

		if (OnRemoveAtEvent != null)
		{
			OnRemoveAtEvent();
		}
	}
}
