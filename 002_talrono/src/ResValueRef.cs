/*
 * Int holder whose changes reach changeEvent; update goes through add, so listeners get the new
 * total.
 */
using System;

//绑定值类
public class ResValueRef {
	public int value;
	public Action<int> changeEvent;
		
	public ResValueRef(int v){
		value = v;
	}
	
	public void add(int v){
		value += v;
		if (changeEvent != null) {
			// Handler exceptions are swallowed, so value stays changed even if a listener throws.
			try{
				changeEvent(value);
			}catch(Exception){
			}
		}
	}
	
	public void update(int v) {
		if(value != v) {
			add(v-value);
		}
	}
}
