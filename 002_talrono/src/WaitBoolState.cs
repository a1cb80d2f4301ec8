/*
 * Custom coroutine waits, each polled through keepWaiting once per frame. They end on a set flag,
 * the key passed in, a left-button press or a predicate returning true. None of them reset, so
 * once released a wait stays released.
 */
using System;
using UnityEngine;

public class WaitBoolState : CustomYieldInstruction
{
	public bool stateResult;
	bool corountineWaitState = true;

	public void setState(bool state){
		corountineWaitState = false;
		// The coroutine resumes on its next poll and can read stateResult after that.
		stateResult = state;
	}
	#region implemented abstract members of CustomYieldInstruction

	public override bool keepWaiting {
		get {
			if(corountineWaitState)
				return true;
			return false;
		}
	}

	#endregion
}

public class WaitAnyKeyDown : CustomYieldInstruction
{
	KeyCode key;
	public WaitAnyKeyDown(KeyCode key){
		this.key = key;
	}
	public override bool keepWaiting {
		get {
			// GetKeyDown is true only in the frame the key goes down, so a key already held does
			// not end the wait.
			if(Input.GetKeyDown(key)){
				return false;
			}
			return true;
		}
	}
}

public class WaitMouseDown : CustomYieldInstruction
{
	
	
	public override bool keepWaiting {
		get {
			if(Input.GetMouseButtonDown(0)){
				return false;
			}
			return true;
		}
	}
}



public class WaitFuncWhileFalse : CustomYieldInstruction
{
	Func<bool> func;
	public WaitFuncWhileFalse(Func<bool> func){
		this.func = func;
	}
	public override bool keepWaiting {
		get {
			// func is called on every poll until it returns true.
			if(func()  ){
				return false;
			}
			return true;
		}
	}
}

public class WaitSingal : CustomYieldInstruction
{
	bool wait = true;


	public void stopWait(){
		wait = false;
	}

	public override bool keepWaiting {
		get {
			return wait;
		}
	}
}	
