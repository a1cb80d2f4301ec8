/*
 * Loads dialogue trees and per-role dialogue counts from XML text assets. It uses coroutines that
 * first yield the resource load task and then yield the deserialized object as their last value.
 * Each ChatItem node holds a left line, an array of right replies, a score and child nodes. It
 * substitutes the player name into its text on first read.
 */
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 对话节点
/// </summary>
public class ChatItem
{
	/// <summary>
	/// Each flag is set once its substitution has run, so replacePlayerName is applied at most once
	/// per instance and the fields keep the substituted text afterwards.
	/// </summary>
	bool hasReplaceL;
	bool hasReplaceR;
	public string chatstrL;
	public string[] chatstrR;
	public int score;
	public ChatItem[] childs;
	
	/// <summary>
	/// 对方说的话
	/// </summary>

	public string getStrL()
	{
		if(!hasReplaceL)
		{
			hasReplaceL = true;
			chatstrL = Tollgate.replacePlayerName(chatstrL);
		}
		return chatstrL;
	}
	
	/// <summary>
	/// 自己回答
	/// </summary>
	/// <returns></returns>
	public string getStrR(int index)
	{
		// The first call substitutes every reply, whatever index is asked; later calls only index
		// the cached array.
		if(!hasReplaceR)
		{
			hasReplaceR = true;
			for(int i = 0;i<chatstrR.Length;i++)
			{
				this.chatstrR[i] = Tollgate.replacePlayerName(chatstrR[i]);
			}
		}
		return chatstrR[index];
	}
	
	public static IEnumerator load(string name,int id)
	{
		ResLoader.LoadTask<TextAsset> res = ResLoader.LoadOrPeek<TextAsset>("configchat/" + name+id);
		yield return res;
		StringReader sr = new StringReader(res.peekResult.text);
		XmlSerializer x1 = new XmlSerializer(typeof(ChatItem));
		ChatItem item = x1.Deserialize(sr) as ChatItem;
		// The node is the coroutine's final value, so a caller driving the enumerator reads it
		// from Current after the load task finishes.
		yield return item;
	}
	
}
public class ChatConfigN
{
	//表示角色可以开启对话节点
	public SerializableDictionary<string,int> chatNumber = new SerializableDictionary<string,int>();

	public static IEnumerator load()
	{
		ResLoader.LoadTask<TextAsset> res = ResLoader.LoadOrPeek<TextAsset>("configchat/chatns");
		yield return res;
		StringReader sr = new StringReader(res.peekResult.text);
		XmlSerializer x1 = new XmlSerializer(typeof(ChatConfigN));
		ChatConfigN item = x1.Deserialize(sr) as ChatConfigN;
		yield return item;
	}
}
