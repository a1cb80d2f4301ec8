/*
 * Holds a player's key, order index and name along with three card sprites. A coroutine started in
 * the constructor loads the sprites one after another from the icon folder. Callers wait on
 * waitload, which polls once per frame until cardIMG3 is set; it is the last of the three to be
 * assigned.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using UnityEngine;

public class OrderPlayerInfo
{
	public long playerKey;
	public int orderIndex;
	public string name;
	public Sprite cardIMG1;
	public Sprite cardIMG2;
	public Sprite cardIMG3;
	public OrderPlayerInfo(long playerKey,int orderIndex,string name,string c1,string c2,string c3)
	{
		this.playerKey = playerKey;
		this.orderIndex  =orderIndex;
		this.name = name;
		cardIMG1 = null;
		FuncTask.self.StartCoroutine(init(c1,c2,c3));
	}
	public IEnumerator waitload()
	{
		while(this.cardIMG3==null)
		{
			yield return null;
		}
	}
	IEnumerator init(string c1,string c2,string c3)
	{
		ResLoader.LoadTask<Sprite> res = ResLoader.LoadOrPeek<Sprite>("icon/"+c1);
		yield return res;
		this.cardIMG1 = res.peekResult;
		
		res = ResLoader.LoadOrPeek<Sprite>("icon/"+c2);
		yield return res;
		this.cardIMG2 = res.peekResult;

		
		res = ResLoader.LoadOrPeek<Sprite>("icon/"+c3);
		yield return res;
		this.cardIMG3 = res.peekResult;
	}
}
