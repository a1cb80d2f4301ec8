/*
 * Slides a panel up to list a role's pifu slots, and slides it back down on Close or on any
 * pointer press on the panel. isAnim stays set for the whole slide in either direction, and Close
 * ignores requests while it is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PiFuWindow : MonoBehaviour, IPointerDownHandler
{
	public Pack pack;
	public RoleInteract interact;
	public Image lightIMG;
	public Text headtxt;
	public RectTransform bgrect;

	public bool isAnim;
	public void Show(RoleInfo ri)
	{
		isAnim = true;
		gameObject.SetActive(true);
		lightIMG.enabled = false;
		bgrect.anchoredPosition = new Vector2(0, -511f);
		StartCoroutine(showProc(ri));
	}
	IEnumerator showProc(RoleInfo ri)
	{
		if (!pack.hasInit)
		{
			yield return pack.initPackView(2, 5, 2, 5);
		}
		pack.clear(null);
		// Ten entries are always added. With 3 owned, entries 0-2 carry those indices and 3-9 get
		// pifuIndex -1, while yiguiIndex records each slot's position.
		for (int i = 0; i < 10; i++)
		{
			PiFuData pfd = new PiFuData();
			pfd.ri = ri;
			if (i < ri.ownPifuIndexList.Count)
			{
				pfd.pifuIndex = ri.ownPifuIndexList[i];
			}
			else
			{
				pfd.pifuIndex = -1;
			}
			pfd.yiguiIndex = i;
			pack.addData(pfd);
		}

		headtxt.text = "拥有皮肤：" + ri.ownPifuIndexList.Count + "/" + ri.config.pifuCount;
		yield return RectFuncs.MoveY(bgrect, 0, 0.23f);
		isAnim = false;
	}
	public void hide()
	{
		isAnim = true;
		StartCoroutine(hideProc());
	}
	IEnumerator hideProc()
	{
		yield return RectFuncs.MoveY(bgrect, -511f, 0.23f);
		gameObject.SetActive(false);
		isAnim = false;
	}

	public void destory()
	{

	}
	public void OnPointerDown(PointerEventData eventData)
	{
		Close();
	}
	public void Close()
	{
		if (isAnim)
		{
			return;
		}
		hide();
	}
	public void changePifu(PiFuData pd)
	{
		if (pd.ri.selCardIMGIndex != pd.pifuIndex)
		{
			interact.setRolePifuIndex(pd.pifuIndex);
		}
	}
}
