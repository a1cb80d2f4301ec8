/*
 * Bundles a one-argument callback with an object value; both start null.
 */
using UnityEngine;
using System;

public class funcWithParam
{
	public Action<object> ac = null;
	public System.Object obj = null;
}
