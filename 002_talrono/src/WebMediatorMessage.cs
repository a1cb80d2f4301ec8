/*
 * Splits a message like "a?x=1&y=%20" into path "a" and an args table holding x="1" and y=" ",
 * each value URL-unescaped.
 */
using System;
using System.Collections;




public class WebMediatorMessage
{
	public String path;
	public Hashtable args;

	public WebMediatorMessage(string rawMessage)
	{
		
		string[] pathAndArgs = rawMessage.Split('?');
		path = pathAndArgs[0];
		
		args = new Hashtable();
		if (pathAndArgs.Length > 1)
		{
			foreach (string param in pathAndArgs[1].Split('&'))
			{
				string[] paramPair = param.Split('=');
				
				// A repeated key keeps its last value.
				args[paramPair[0]] = UnityEngine.WWW.UnEscapeURL(paramPair[1]);
			}
		}
	}
	
}
