/*
 * A plain class, not a MonoBehaviour, with a static restart method taking an integer.
 */
using UnityEngine;

public class AndroidFunc
{
	
	public static void doRestart(int Ntime)
	{
		
	}
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
