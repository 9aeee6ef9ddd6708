/*
 * A timer that the owner advances by calling update each frame and drops once update returns true.
 */
using UnityEngine;

class TimerData{
	public int timerTotalTimes;
	public int timerCurrentTimes;
	public TimerData(int TotalTimes,int CurrentTimes){
		this.timerTotalTimes = TotalTimes;
		this.timerCurrentTimes = CurrentTimes;
	}
}

public class TimerEvent {
	TimerEventDelegete timeUpCb;
	private float timer;
	private float eventDuration;
	private bool needDelayFirst;
	private int eventTimes;
	private int nowTimes;
	private object obj;
	
	private bool isForceRemove;
	
	public delegate void TimerEventDelegete(object obj);
	
	public TimerEvent(float duration ,TimerEventDelegete cb,int looptimes,bool needDelay,object paramsObj){
		isForceRemove = false;
		nowTimes = 0;
		timer = 0;
		timeUpCb = cb;
		eventDuration = duration;
		eventTimes = looptimes;
		needDelayFirst = needDelay;
		obj = paramsObj;
	}
	
	public void forceRemove(){
		isForceRemove = true;
	}
	
	/// <summary>
	/// Without needDelay, the callback fires on the first update before time counts. Later it fires
	/// each time the timer passes the duration and then resets to zero; duration 1 with looptimes 3
	/// ends after the third timed firing, looptimes 0 or less runs until forceRemove.
	/// </summary>
	public bool update(float deltaTime){
		if(!needDelayFirst){
			if(timeUpCb != null)
			timeUpCb(obj);
			needDelayFirst = true;
		}
		timer+=deltaTime;
		if(timer > eventDuration){
			if(timeUpCb != null)
			timeUpCb(obj);
			timer = 0;
			if(eventTimes>0){
				nowTimes++;
				if(nowTimes>=eventTimes){
					return true;
				}
			}
		}
		if(isForceRemove){
			return true;
		}
		return false;
	}
}
