/*
 * Fills exactly three slots from a list. Slot i shows item i when the list is long enough, and a
 * lock otherwise. An item flagged isNew gets a copy of unlockEff under its icon, which is
 * destroyed 0.8 seconds later. Its flag is then cleared, so the effect plays only once per item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LikeView : MonoBehaviour
{
	public likeObj[] likes;

	public GameObject unlockEff;
	public void setLike(List<LikeItem> unlockLike)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i < unlockLike.Count)
			{
				likes[i].setLike(unlockLike[i].c);
				if (unlockLike[i].isNew)
				{
					Debug.Log("new");
					GameObject eff = (GameObject)Instantiate(unlockEff, likes[i].likeicon.transform, false);
					((RectTransform)eff.transform).anchoredPosition = Vector2.zero;
					eff.SetActive(true);
					FuncTask.doOnceAfter(0.8f, () => { Destroy(eff); });
					unlockLike[i].isNew = false;
				}
			}
			else
			{
				likes[i].setLock();
			}
		}
	}
}

/// <summary>
/// Serializable so the likes array can be set up in the inspector.
/// </summary>
[System.Serializable]
public class likeObj
{
	public Image likeicon;
	public Text likename;

	public void setLike(commodityConfig unlockLike)
	{
		ResExtern.setIMG(likeicon, "icon/" + unlockLike.iconres);
		likename.text = unlockLike.name;
	}
	public void setLock()
	{
		likeicon.sprite = Main.self.commonIcon.sps[8];
		likename.text = string.Empty;
	}
}
