/*
 * Coroutine wait that ends once setconn is called; a null errorInfo then means the link succeeded.
 */
using AsyncNet;
using UnityEngine;
public class NetLinkResult : CustomYieldInstruction
{
	public string errorInfo;
	bool conend;

	public void setconn(string err){
		errorInfo = err;
		conend = true;
	}


	public override bool keepWaiting {
		get {
			if (!conend) {
				return true;
			}
			return false;
		}
	}
}
