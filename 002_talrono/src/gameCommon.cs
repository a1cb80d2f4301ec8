/*
 * Reports an error by showing it in an OK popup and logging it.
 */
using UnityEngine;

public class gameCommon {

	public static void errorProcess(string info){

		PopWindow.showOKWindow (info);
		Debug.Log (info);
    }
}
