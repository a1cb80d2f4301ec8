/*
 * Static wrappers that pass strings and exceptions to Unity's Debug log at the matching severity.
 */
using System;
using UnityEngine;

public static class Log
{
	public static void Warning(String str)
	{
		Debug.LogWarning (str);
	}
	
	public static void Info(String str)
	{
		Debug.Log (str);
	}
	
	public static void Error(String str)
	{
		Debug.LogError (str);
	}
	
	public static void Exception(System.Exception ex)
	{
		Debug.LogException (ex);
	}

}
