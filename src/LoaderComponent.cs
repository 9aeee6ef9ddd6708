/*
 * Wraps a Loader so a prefab of type T, serialized as btw, can be loaded and destroyed from a
 * component. BigWinLoader specializes it for BigWinAnim and exposes btw as prototype.
 */
using UnityEngine;

[System.Serializable]
public class LoaderComponent<T> : MonoBehaviour where T : Component
{

	[SerializeField]
	protected T btw;
	public class Loader:Loader<T>
	{

	}


	Loader loader =  new Loader();
	/// <summary>
	/// Both Load overloads copy btw into the loader's prototype before every load, so a change made
	/// in the inspector applies to the next load.
	/// </summary>
	public T Load()
	{
		loader.prototype =  btw;
		return loader.Load();
	}

	public T Load(Transform parent, bool worldPositionStays){
		loader.prototype = btw;
		return loader.Load(parent, worldPositionStays);
	}

	public void Destroy(){
		loader.Destroy();
	}
	 
}

[System.Serializable]
public class BigWinLoader : LoaderComponent<BigWinAnim>
{
	public BigWinAnim prototype
	{
		get
		{
			return btw;
		}
	}
}
