/*
 * Shows a long vertical list inside a scroll view while keeping live objects only for the entries
 * near the viewport. Each CloneData entry holds a prototype and a setup callback. Only entries
 * from FirstShowIndex to LastShowIndex have clones. On every frame, Update calls Born, which
 * compares the content's scroll offset with the layout group's top padding and height, then adds
 * or recycles one clone at either edge. The height of entries above the window is kept in the top
 * padding, so the visible clones stay in place. Add, Insert, Remove and SetAsFirst shift both
 * indices so they keep pointing at the same entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
public class Infinity : MonoBehaviour
{
	/// <summary>
	/// Builds a new list of the entries that currently have a live clone, in list order, so editing
	/// the result does not change list.
	/// </summary>
	public List<CloneData> showList
	{
		get 
		{
			return new List<CloneData>( list.Where(cloneData => cloneData.clone != null));
		}
	}

	/// <summary>
	/// Index of the last entry with a live clone. A value of -1 means nothing has been shown yet,
	/// which lastindex reports as 0.
	/// </summary>
	int LastShowIndex = -1;
	
	public int lastindex
	{
		get
		{
			if ( LastShowIndex == -1 )
			{
				return 0;
			}
			return LastShowIndex;
		}
	}
	
	int FirstShowIndex 
	;

	public int firstindex
	{
		get 
		{
			return FirstShowIndex;
		}
	}
	
	public int listcount
	{
		get
		{
			return list.Count > 0 ? list.Count : 0;
		}
	}

	/// <summary>
	/// When borndown is set, Update runs Born this many times per frame; otherwise it runs once per
	/// frame.
	/// </summary>
	public int borndowneachframe;
	public bool borndown;
	
	/// <summary>
	/// Extra height added to the layout group's minHeight whenever the content is resized.
	/// </summary>
	public int padding;

	public bool chatlist;
	public ScrollRectCopy scrollRect;
	public LayoutGroup layoutGroup;
	
	/// <summary>
	/// While this is true, Update skips Born. SetAsFirst sets it during its index shuffle.
	/// </summary>
	public bool topbuilding;

	#region hiddenTopChat
	private int origintop;
	private int topcount;
	#endregion	
	
	void Start()
	{
		// Saves the starting top padding so Clear can restore it.
		this.origintop = this.layoutGroup.padding.top;
		this.scrollRect.onValueChanged.AddListener( OnScrollRectValueChange );

	}

	void OnScrollRectValueChange(Vector2 vector2)
	{
	}
	void Update()
	{
		if(topbuilding)
		{
			return;
		}

		if(borndown)
		{
			for (int i = 0; i < borndowneachframe; i++)
			{
				Born();
			}
		}
		else
		{
			Born();
		}
	}

	public void ClearUnactive()
	{
		foreach(var i in list)
		{
			while(i.cloneQueue.Count>0)
			{
				Destroy(i.cloneQueue.Dequeue().gameObject);
			}
		}
	}
	
	public void Born()
	{
		if (list.Count <= 0)
		{
			return;
		}

		// All four edge tests are read before anything changes. Each branch then adds or removes
		// at most one clone, so a large gap fills over several passes. isButtonSpace and
		// isTopSpace also resize the content or zero the padding as a side effect.
		var isbuttomspace 	= this.isButtonSpace;
		var istopspace 		= this.isTopSpace;
		var istopfull 		= this.isTopFull;
		var isbuttonfull 	= this.isButtonFull; 

		if ( isbuttomspace )
		{
			this.list[++LastShowIndex].CreateClone(this.scrollRect.content).SetAsLastSibling();
		}
		if ( istopspace )
		{
			var clone = list[--this.FirstShowIndex].CreateClone(scrollRect.content);
			clone.SetAsFirstSibling();
	
			// The new top clone takes over space held in the padding, which is only reduced if it
			// stays non-negative. Example: padding 200 and clone height 80 leave a padding of 120.
			if( this.layoutGroup.padding.top - (int)this.list[FirstShowIndex].clone.GetComponent<LayoutElement>().preferredHeight >= 0 )
			{
				this.layoutGroup.padding.top -= (int)this.list[FirstShowIndex].clone.GetComponent<LayoutElement>().preferredHeight;
			}
		}
		if ( istopfull )
		{
			// The top clone has scrolled out of view. Its height moves into the padding before it
			// is recycled, so the clones below do not jump.
			layoutGroup.padding.top += (int)this.list[FirstShowIndex].clone.GetComponent<LayoutElement>().preferredHeight;
			list[FirstShowIndex ++].RemoveClone();
		}
		if ( isbuttonfull )
		{
			list[LastShowIndex--].RemoveClone();
		}

		if (this.scrollRect.content.sizeDelta.y < layoutGroup.minHeight)
		{
			this.scrollRect.content.sizeDelta = new Vector2(this.scrollRect.content.sizeDelta.x,layoutGroup.minHeight + padding);
		}
	}

	public bool isButtonSpace
	{
		get
		{
			if(LastShowIndex == (list.Count - 1))
			{
				scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, layoutGroup.minHeight + padding);
			}
			// The bottom has room when the scroll offset plus the viewport height passes the
			// laid-out height. Example: offset 500, minHeight 1200 and viewport 800 give 100 > 0,
			// so the next entry is added if one remains.
			return this.scrollRect.content.anchoredPosition.y - this.layoutGroup.minHeight + this.scrollRect.viewport.rect.height > 0 && LastShowIndex < list.Count - 1;
		} 
	}

	public bool isButtonFull
	{
		get
		{
			if (LastShowIndex == -1 || list[LastShowIndex].clone == null)
			{
				Debuger.Log("Bottomfull clone is null!");
				return false;
			}
			// The bottom clone is wholly out of view when the offset plus the viewport height plus
			// that clone's minHeight is still below the layout height.
			return this.scrollRect.content.anchoredPosition.y - this.layoutGroup.minHeight + this.scrollRect.viewport.rect.height+ list[LastShowIndex].clone.GetComponent<LayoutElement>().minHeight < 0;
		}
	}


	public bool isTopSpace
	{
		get
		{
			if(FirstShowIndex == 0)
			{
				layoutGroup.padding.top = 0;
			}
			
			// There is a gap at the top when the padding exceeds the scroll offset. Example:
			// padding 300 and offset 250 mean entry FirstShowIndex-1 is built.
			return this.layoutGroup.padding.top - this.scrollRect.content.anchoredPosition.y > 0 && FirstShowIndex > 0;
		}
	}

	public bool isTopFull
	{
		get
		{
			if (list.Count == 0 || FirstShowIndex >= list.Count)
			{
				return false;
			}
			if (list.Count == 1 && list[0].clone == null)
			{
				Debuger.Log("Topfull clone is null!");
				return false;
			}

			if (list[FirstShowIndex].clone == null)
			{
				Debuger.Log("Topfull clone is null!");
				return false;
			}
			
			// The top clone is past the viewport once the offset exceeds the padding plus its
			// minHeight, for example 400 - 200 - 150 = 50 > 0. The last entry is never removed
			// this way.
			return FirstShowIndex < list.Count - 1 && this.scrollRect.content.anchoredPosition.y - this.layoutGroup.padding.top - this.list[FirstShowIndex].clone.GetComponent<LayoutElement>().minHeight > 0;
		}
	}

	public List<CloneData> list = new List<CloneData>();
	
	/// <summary>
	/// One list entry. clone is its live instance or null. cloneQueue is shared by every entry with
	/// the same prototype, so hidden instances can be reused across them.
	/// </summary>
	public class CloneData
	{
		public CloneData( RectTransform prototype , Action<RectTransform> set , RectTransform clone = null )
		{
			this.prototype = prototype;
			this.set = set;
			this.clone = clone;
		}
		public RectTransform prototype;
		public RectTransform clone;
		public Queue<RectTransform> cloneQueue;
		public Action<RectTransform> set;
		public int i;
		/// <summary>
		/// Reuses a queued inactive instance when one exists; otherwise it instantiates a new one
		/// under parent, anchored top-centre. In both cases set runs on the instance to fill in its
		/// content.
		/// </summary>
		public RectTransform CreateClone( Transform parent )
		{
			if(cloneQueue.Count == 0)
			{
				clone = Instantiate<RectTransform>(prototype);
				clone.SetParent(parent);
				clone.anchorMin = clone.anchorMax = new Vector2(0.5f , 1);
			}
			else
			{
				clone = cloneQueue.Dequeue();
			}

			clone.gameObject.SetActive(true);
			set(clone);
			return clone;
		}
		public void RemoveClone()
		{
			// Hides the clone and queues it for reuse. This expects clone to be non-null.
			clone.gameObject.SetActive(false);
			cloneQueue.Enqueue(clone);
			clone = null;
		}
	}

	/// <summary>
	/// By default the entry is appended and shown later by Born. With top set, it goes to index 0
	/// and both indices move up by one. Creating and removing a clone right away leaves a ready
	/// instance in the shared queue.
	/// </summary>
	public CloneData Add( RectTransform prototype , Action<RectTransform> set , bool top = false , bool ischat = false)
	{
		CloneData cloneData = new CloneData(prototype,set);

		foreach(var i in list)
		{
			if(i.prototype == prototype )
			{
				cloneData.cloneQueue = i.cloneQueue;
				break;
			}
		}

		if( cloneData.cloneQueue == null )
		{
			cloneData.cloneQueue = new Queue<RectTransform>();
		}
		
		if (!top)
		{
			list.Add(cloneData);
		}
		else
		{
			this.FirstShowIndex ++;
			this.LastShowIndex ++;
			if(ischat)
			{
				list.Insert(0,cloneData);
			}
			else
			{
				list.Insert(0, cloneData);
			}

			cloneData.CreateClone(scrollRect.content);
			cloneData.RemoveClone();
		}

		return cloneData;
	}

	/// <summary>
	/// An index at or past the end is ignored. Removing an entry before the window shifts both
	/// indices down; removing one inside the window shrinks only LastShowIndex.
	/// </summary>
	public void Remove(int index)
	{
		if(index>= list.Count)
		{
			return;
		}

		if(list[index].clone != null)
		{
			list[index].RemoveClone();
		}

		list.RemoveAt(index);
		
		if (index < FirstShowIndex)
		{
			this.FirstShowIndex --;
			this.LastShowIndex --;
		}else if (index <= LastShowIndex)
		{
			this.LastShowIndex --;
		}
	}
	
	/// <summary>
	/// When the entry lands at or above the first shown one, a temporary clone is used to measure
	/// its height. That height, for example 60, is added to the scroll offset, the content height
	/// and the top padding, so the visible clones do not move. An entry inside the window gets its
	/// clone placed just before the entry it pushed down.
	/// </summary>
	public CloneData Insert(RectTransform prototype , Action<RectTransform> set , int index)
	{
		CloneData cloneData = new CloneData(prototype, set);
		foreach (var i in list)
		{
			if (i.prototype == prototype)
			{
				cloneData.cloneQueue = i.cloneQueue;
				break;
			}
		}
		if (cloneData.cloneQueue == null)
		{
			cloneData.cloneQueue = new Queue<RectTransform>();
		}
		list.Insert(index, cloneData);
		
		if ( firstindex >= index )
		{
			this.FirstShowIndex ++;
			this.LastShowIndex ++;
			cloneData.CreateClone(scrollRect.content);
			var height =(int) cloneData.clone.GetComponent<LayoutElement>().minHeight;
			scrollRect.content.anchoredPosition = new Vector2(scrollRect.content.anchoredPosition.x, scrollRect.content.anchoredPosition.y +height);
			this.scrollRect.content.sizeDelta = new Vector2(this.scrollRect.content.sizeDelta.x , this.scrollRect.content.sizeDelta.y + height);
			this.layoutGroup.padding.top += height;
			cloneData.RemoveClone();
		}
		else if(index <= LastShowIndex)
		{
			cloneData.CreateClone(scrollRect.content).SetSiblingIndex(this.list[index + 1].clone.GetSiblingIndex());
			this.LastShowIndex ++;
		}
		return cloneData;
	}


	/// <summary>
	/// Destroys every content child, pooled inactive ones included, then resets the indices, the
	/// content height and the padding. A chat list always gets a top padding of 0.
	/// </summary>
	public void Clear()
	{
		list.Clear();
		for ( var i = 0 ; i < this.scrollRect.content.childCount ; i++)
		{
			Destroy(this.scrollRect.content.GetChild(i).gameObject);
		}
		this.FirstShowIndex = 0;
		LastShowIndex = -1;
		this.scrollRect.content.sizeDelta = new Vector2(this.scrollRect.content.sizeDelta.x , 0);
		this.layoutGroup.padding.top = origintop;
		this.layoutGroup.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
		
		topcount = 0;
		if(this.chatlist)
		{
			this.layoutGroup.padding.top = 0;
		}
	}

	public void SetAsFirst(CloneData temp)
	{
		var p_index = this.list.IndexOf(temp);
		this.SetAsFirst(p_index);
	}

	/// <summary>
	/// Moves an entry to index 0. Remove has already adjusted the indices, and the insert at 0
	/// shifts them once more. When the entry was not above the window, its measured height joins
	/// the top padding. If it came from below the window, that height is also added to the scroll
	/// offset and the content height.
	/// </summary>
	public void SetAsFirst(int p_index)
	{
		if(p_index == 0)
		{
			return;
		}

		this.topbuilding = true;
		var temp = this.list[p_index];
		// Captured before Remove, because Remove changes both indices.
		var wasAbove = p_index < this.FirstShowIndex;
		var wasBelow = p_index > this.LastShowIndex;
		this.Remove(p_index);
		this.list.Insert(0 , temp);
		if (wasAbove)
		{
			this.FirstShowIndex ++;
			this.LastShowIndex ++;
		}
		else if (this.LastShowIndex >= 0)
		{
			this.FirstShowIndex ++;
			this.LastShowIndex ++;
			var height = (int)temp.CreateClone(this.scrollRect.content).GetComponent<LayoutElement>().minHeight;
			temp.RemoveClone();
			this.layoutGroup.padding.top += height;
			if (wasBelow)
			{
				this.scrollRect.content.anchoredPosition = new Vector2(this.scrollRect.content.anchoredPosition.x, this.scrollRect.content.anchoredPosition.y + height);
				this.scrollRect.content.sizeDelta = new Vector2(this.scrollRect.content.sizeDelta.x , this.scrollRect.content.sizeDelta.y + height);
			}
		}
		this.topbuilding = false;
	}

	public void ResetPos()
	{
		// Scrolls the content back by 150, stopping at 0. For example, 400 becomes 250 and 100
		// becomes 0.
		var pos = this.scrollRect.content.anchoredPosition.y - 150 > 0 ? this.scrollRect.content.anchoredPosition.y - 150 : 0;
		this.scrollRect.content.anchoredPosition = new Vector2(this.scrollRect.content.anchoredPosition.x,pos);
	}
}
