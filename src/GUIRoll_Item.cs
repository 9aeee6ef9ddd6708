/*
 * Drives a looping strip of copies of one template along one axis. Init moves the template's
 * children into a first copy, clones that copy, and places every copy on a fixed slot in _basepos.
 * While the state is not Stop, Update gives each idle copy a move to its next slot through
 * GUIRoll_Effect, and wraps copies that pass the end of the strip, firing the change callback.
 * Finishmove completes a requested stop and reports copies that land on the center slot. Init must
 * run before StartRoll, StopRoll or Reset, because they use _items and _basepos.
 */
using UnityEngine;
using System.Collections.Generic;
public class GUIRoll_Item : MonoBehaviour {
	public int index;
	public int StopCount;
	List<GameObject> _items = new List<GameObject> ();
	public List<GameObject> Items {
		get {
			return _items;
		}
	}	
	protected int _mDuplicateSize = 1;
	protected int _mRange = 1;
	protected float _mspeed = 1;
	/// <summary>
	/// Slot positions along the roll axis; each copy's GUIRoll_Data.index names the slot it sits on
	/// or is moving to.
	/// </summary>
	Vector3[] _basepos;
	int centerindex;

	public int GetDuplicateSize {
		get {
			return _mDuplicateSize;
		}
	}
	Vector2 _topRight;
	Vector2 _buttomLeft;

	float _mtruespeed;

	GUIRoll_Common.RollState _mRollState;
	public GUIRoll_Common.RollState GetState {
		get {
			return _mRollState;
		}
	}

	/// <summary>
	/// Horizontal:-1,Vertical:1
	/// </summary>
	protected GUIRoll_Common.RollKind _mkind;

	public float Speed {
		get {
			return _mspeed;
		}
	}

	protected GUIRoll_Common.RollDelegate _mOnSet;
	protected GUIRoll_Common.RollDelegate _mOnChange;
	protected GUIRoll_Common.RollDelegate _mOnCenterChange;

	/// <summary>
	/// size is the number of copies and range is the spacing between slots.
	/// </summary>
	public void Init (GameObject go,int range,float speed,GUIRoll_Common.RollKind kind,int size,GUIRoll_Common.RollDelegate onset,GUIRoll_Common.RollDelegate onchange,GUIRoll_Common.RollDelegate oncenterchange, float scale = 1) {
		_mRollState = GUIRoll_Common.RollState.Stop;
		_mRange = range;
		ResetSpeed(speed);
		_mkind = kind;
		_mDuplicateSize = size;

		_mOnSet = onset;
		_mOnChange = onchange;
		_mOnCenterChange = oncenterchange;
		if(_mkind == GUIRoll_Common.RollKind.Horizontal) {
			_topRight.x = (size + 1) / 2 * range;
			_buttomLeft.x = -(size / 2) * range;
		}else if(_mkind == GUIRoll_Common.RollKind.Vertical) {
			_topRight.y = (size + 1) / 2 * range;
			_buttomLeft.y = -(size / 2) * range;
		}

		// The first copy takes over go's children, and later copies are cloned from it after that
		// move, so each copy carries the same content.
		GameObject empty = new GameObject ();
		for (int i = 0; i < size; i++) {
			GameObject newitem;
			if(i == 0){  
				MoveGameObject(go,empty);
				newitem = empty; 
			}else{
				newitem = GameObject.Instantiate(empty);
			}
			_items.Add(newitem);
		}

		SetAllPosition ();

		for (int i = 0; i < _items.Count; i++) {

			// Clones start outside the hierarchy, so every copy is parented under go here; false
			// keeps their local values.
			_items[i].transform.SetParent(go.transform,false);
			_items[i].transform.localScale = Vector3.one * scale;
			_items[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
			_items[i].name = i.ToString();
			_items[i].AddComponent<GUIRoll_Effect>();

			GUIRoll_Data data = _items[i].AddComponent<GUIRoll_Data>();
			// A positive speed runs indices upward, so copies start on slots 0 to size-1; a zero
			// or negative speed starts them from the top. With size 5 and 7 slots, the reverse
			// start indices are 6, 5, 4, 3, 2.
			if(_mtruespeed > 0){
				data.index = i;
			}else{
				data.index = _basepos.Length-i-1;
			}
			_items[i].transform.localPosition = _basepos[data.index];

			if(_mOnSet != null) {
				_mOnSet(_items[i]);
			}
		}
	}

	void SetAllPosition () {
		//set base position
		int needitemcount = _items.Count + 1 + _items.Count % 2;
		int middle = needitemcount / 2;
		centerindex = middle;
		_basepos = new Vector3[needitemcount];
		for(int i = -middle;i <= middle; i++) {
			if(_mkind == GUIRoll_Common.RollKind.Horizontal) {
				// Position falls as the index rises: with range 100 and 7 slots, slot 0 is at 300
				// and slot 6 is at -300.
				_basepos[i + middle].x = -i * _mRange;
			}else if(_mkind == GUIRoll_Common.RollKind.Vertical) {
				_basepos[i + middle].y = -i * _mRange;
			}
		}
	}

	/// <summary>
	/// Rebuilds the slots shifted by iOffest steps of range; copies pick up the new positions only
	/// on their next move or Reset. With iOffest 1 and range 100, slot 3 moves from 0 to 100.
	/// </summary>
	public void OffestBasePosition(int iOffest)
	{
		//set base position
		int needitemcount = _items.Count + 1 + _items.Count % 2;
		int middle = needitemcount / 2;
		centerindex = middle;
		_basepos = new Vector3[needitemcount];
		for(int i = -middle;i <= middle; i++) {
			if(_mkind == GUIRoll_Common.RollKind.Horizontal) {
				_basepos[i + middle].x = (-i+ iOffest) * _mRange;
			} else if(_mkind == GUIRoll_Common.RollKind.Vertical) {
				_basepos[i + middle].y = (-i+ iOffest) * _mRange;
			}
		}
	}

	/// <summary>
	/// Ends the tweens on every copy and snaps each copy back to the slot its data index names.
	/// </summary>
	public void Reset () {
		_mRollState = GUIRoll_Common.RollState.Stop;
		_mtruespeed = _mspeed;
		for (int i = 0; i < _items.Count; i++) {
			_items[i].gameObject.transform.DOKillExtend(true);
			GUIRoll_Data data = _items[i].GetComponent<GUIRoll_Data>();
			if(data == null){
				continue;
			}
			_items[i].transform.localPosition = _basepos [data.index];
		}
	}

	public void StartRoll() {
		_mRollState = GUIRoll_Common.RollState.Rolling;
		_mtruespeed = _mspeed;
	}

	/// <summary>
	/// Only requests a stop; Finishmove sets Stop when the next move completes, so the strip halts
	/// on slot positions.
	/// </summary>
	public void StopRoll() {
		if (_mRollState == GUIRoll_Common.RollState.Stop)
			return;
		_mRollState = GUIRoll_Common.RollState.Stopping;
	}

	public void ResetSpeed(float value)
	{
		_mspeed = value;
		_mtruespeed = value;
	}

	/// <summary>
	/// Clamps the working speed between zero and the base speed, keeping its sign. With base 10, 15
	/// becomes 10, 4 stays 4, and -2 becomes 10 rather than 0; with base 0 the value is kept.
	/// </summary>
	public void ResetTrueSpeed(float value) {
		if (_mspeed > 0) {
			if (value > _mspeed || value < 0) {
				value = _mspeed;
			}
		}else if(_mspeed < 0) {
			if (value < _mspeed || value > 0) {
				value = _mspeed;
			}
		}
		_mtruespeed = value;
	}

	void MoveGameObject (GameObject source,GameObject target) {
		for(int i=0,icount = source.transform.childCount;i<icount;i++){
			// Reparenting removes the child from source, so index 0 is read each time while the
			// loop runs over the original count.
			Transform mytrans = source.transform.GetChild(0);
			mytrans.SetParent(target.transform,false);
		}
		target.transform.parent = source.transform;
	}

	void Update () {
		if (_mRollState == GUIRoll_Common.RollState.Stop)
			return;

		GUIRoll_Effect effect = null;
		GUIRoll_Data data  = null;
		foreach (GameObject go in _items) {
			effect = go.GetComponent<GUIRoll_Effect>();
			data = go.GetComponent<GUIRoll_Data>();
			// Only idle copies get a new move, so each copy advances one slot per finished move.
			if(effect.m_effect == GUIRoll_Common.Effect.none){
				if(_mtruespeed > 0){
					int nexindex = data.index;
					// A copy on slot Count jumps back to slot 0 before moving; with 5 items it
					// goes 4→5, then 0→1.
					if(nexindex == _items.Count){
						nexindex = 0;
						if(_mOnChange != null){
							_mOnChange(go);
						}
					}
					effect.SetMove(_basepos[nexindex],_basepos[nexindex + 1],_mtruespeed,Finishmove);
					data.index = nexindex + 1;
				}else if(_mtruespeed < 0){
					int nexindex = data.index;
					// In reverse, a copy at slot 0 or below restarts from slot Count and moves
					// down; the speed is passed as a positive magnitude.
					if(nexindex <= 0){
						nexindex = _items.Count;
						if(_mOnChange != null){
							_mOnChange(go);
						}
					}
					effect.SetMove(_basepos[nexindex],_basepos[nexindex - 1],-_mtruespeed,Finishmove);
					data.index = nexindex - 1;
				}
			}
		}
	}

	/// <summary>
	/// Called by GUIRoll_Effect when a move completes; the first completion after StopRoll sets
	/// Stop, so Update starts no further moves.
	/// </summary>
	void Finishmove(GameObject go) {
		if (_mRollState == GUIRoll_Common.RollState.Stopping) {
			_mRollState = GUIRoll_Common.RollState.Stop;
		}
		GUIRoll_Data data = go.GetComponent<GUIRoll_Data>();
		if (data.index == centerindex && _mOnCenterChange != null) {
			_mOnCenterChange(go);
		}
	}
}
