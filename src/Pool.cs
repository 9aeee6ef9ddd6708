/*
 * Reuses Unity objects of type T. Get takes a returned instance if there is one and otherwise
 * instantiates a clone of prototype. Return does not queue the same instance twice.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Pool<T> where T : Object
{
	[SerializeField]
	T prototype;
	Queue<T> queue = new Queue<T>();

	public T Get()
	{
		if (queue.Count > 0)
		{
			return queue.Dequeue();
		}
		else
		{
			return Object.Instantiate(prototype);
		}
	}

	public void Return(T clone)
	{
		if (!queue.Contains(clone))
		{
			queue.Enqueue(clone);
		}
	}
}
