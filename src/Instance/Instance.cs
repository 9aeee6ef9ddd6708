/*
 * Provides generic lazy singletons. Instance.instance creates one TModel strategy per closed
 * generic type and asks it to fill or reuse the cached T by reference. New builds T with its
 * parameterless constructor. Empty reuses a live component, otherwise finds one in the scene,
 * otherwise creates a GameObject named after T and adds T to it. Result tries the same scene
 * lookup and then loads a Resources asset named after T.
 */
using UnityEngine;

public class Instance<TModel, T> where TModel : class, Instance<TModel, T>.IInstance, new() where T : class
{
	public interface IInstance
	{
		T GetInstance(ref T instance);
	}

	private static TModel model;
	private static T t;

	public static T instance
	{
		get
		{
            // Each TModel and T pair has its own static fields; passing t by ref lets the strategy
            // replace the cached value.
            return (model ?? (model = new TModel())).GetInstance(ref t);
		}
	}
}

namespace Instance
{
	public class New<T> : Instance<New<T>, T>, Instance<New<T>, T>.IInstance where T : class, new()
	{
		T Instance<New<T>, T>.IInstance.GetInstance(ref T instance)
		{
			return instance ?? (instance = new T());
		}
	}
}

namespace Instance.MonoBehaviour
{
	public class Empty<T> : Instance<Empty<T>, T>.IInstance where T : UnityEngine.MonoBehaviour
	{
		public T GetInstance(ref T instance)
		{
			// Unity's overloaded null check also treats destroyed objects as null, so a destroyed
			// instance falls through to a fresh lookup.
			if (instance != null && instance.gameObject != null)
				return instance;

			instance = Object.FindObjectOfType<T>();

			if (instance != null)
				return instance;

			instance = new GameObject(typeof(T).Name).AddComponent<T>();

			return instance;
		}

		public class MonoBehaviour : UnityEngine.MonoBehaviour
		{
			public static T instance
			{
                get
                {
                    return Instance<Empty<T>, T>.instance;
                }
			}
		}
	}

	public class Result<T> : Instance<Empty<T>, T>.IInstance where T : UnityEngine.MonoBehaviour
	{
		public T GetInstance(ref T instance)
		{
			if (instance != null && instance.gameObject != null)
				return instance;

			instance = Object.FindObjectOfType<T>();

			if (instance != null)
				return instance;

			// Gives null when no resource of that name exists; the next read then searches again.
			instance = Resources.Load<T>(typeof(T).Name);

			return instance;
		}
	}
}
