using UnityEngine.UI;
using UnityEngine;

public class UnityTimer{

	float startTime;
	float stopTime;

	public UnityTimer(){
		startTime = Time.time;  
	}

	public void start(){
		startTime = Time.time;   
	}

	public void stop(){
		
		stopTime = Time.time;
	}
	public void log(){

		Debug.Log ("usetime:"+timeElapse);
	}

	/// <summary>
	/// Measured from start, regardless of stop.
	/// </summary>
	public float timeElapse{
		get{ 
			return Time.time - startTime;
		}
	}

	public float timeCount{
		get{
			return stopTime - startTime;
		}
	}

}

/// <summary>
/// setState returns true once times calls arrive each within interval of the previous one; a gap
/// resets the count.
/// </summary>
public class muitleStateTimer{

	int needDoTimes;
	int doTimes;
	float interval;
	float perDoTime;

	public muitleStateTimer(int times,float interval = 0.1f){
		needDoTimes = times;
		this.interval = interval;
		doTimes = 0;
	}

	public bool setState(){
		if (doTimes != 0) {
			if(Time.time - perDoTime < interval){
				
				// This call counts through the increment below, so a quick call adds 1. With times 3, the third
				// rapid call returns true.
				// The count is not reset after true, so further rapid calls keep returning true.
				if(doTimes + 1 >= needDoTimes){
					return true;
				}
			}
			else{
				doTimes = 0;
			}
		}
		perDoTime = Time.time;
		doTimes ++;
		
		return false;
	}
}
