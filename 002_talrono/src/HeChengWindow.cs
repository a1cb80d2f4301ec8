/*
 * Plays a timed reveal for a role card and calls back once the player clicks to dismiss it. show
 * puts the fly-star sprites back at their cached start positions and hides the card's own star
 * images. It then starts three parallel coroutines: tx shows for 3 seconds, bigstar shows for 1.8
 * seconds and then launches starAnim, and after 1.8 seconds the stats panel fills in and waits for
 * a press. onEnd stops all coroutines started by this component, so star flights still running
 * halt where they are, then hides the window and invokes the stored callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HeChengWindow : MonoBehaviour
{
	public GameObject tx;
	public GameObject sxview;
	public CardFrame cf;
	public RolePropertyWindow rolep;
	public Text zhanli;
	public GameObject bigstar;
	public RectTransform[] flyStars;
	public GameObject[] flyStarsSetEff;

	System.Action onAnimEnd;

	public Vector3[] flyStarsOrgpos;
	public void show(RoleInfo ri,System.Action end)
	{
		onAnimEnd = end;
		gameObject.SetActive(true);
		bigstar.SetActive(false);

		// Start positions are captured only on the first show, so every later show can move each
		// star back before replaying.
		if (flyStarsOrgpos == null || flyStarsOrgpos.Length == 0)
		{
			flyStarsOrgpos = new Vector3[5];
			for (int i = 0; i < flyStars.Length; i++)
			{
				flyStarsOrgpos[i] = flyStars[i].transform.position;
			}
		}
		for (int i = 0; i < flyStars.Length; i++)
		{
			flyStars[i].gameObject.SetActive(false);
			flyStarsSetEff[i].SetActive(false);
			flyStars[i].transform.position = flyStarsOrgpos[i];
			flyStars[i].transform.localScale = Vector3.one;
		}
		cf.init(ri);
		// The card's stars stay hidden so the flying stars seem to land in their places.
		foreach (var item in cf.star.starimgs)
		{
			item.enabled = false;
		}
		StartCoroutine(showProc(ri));
		StartCoroutine(showProcBigStar());
		StartCoroutine(showProc2(ri));
		Music.PlayAudioOnce("ms/levelup");
	}
	IEnumerator showProc(RoleInfo ri)
	{
		tx.gameObject.SetActive(true);
		yield return new WaitForSeconds(3);
		tx.gameObject.SetActive(false);
	}
	IEnumerator showProcBigStar()
	{
		bigstar.SetActive(true);
		yield return new WaitForSeconds(1.8f);
		bigstar.SetActive(false);
		StartCoroutine(starAnim());
	}
	IEnumerator showProc2(RoleInfo ri)
	{
		yield return new WaitForSeconds(1.8f);
		sxview.gameObject.SetActive(true);
		rolep.init(ri);
		zhanli.text = ri.zhandouli.ToString();
		// The 0.5 second wait before WaitMouseDown delays how soon a press can end the sequence.
		yield return new WaitForSeconds(0.5f);
		yield return new WaitMouseDown();

		onEnd();
	}
	void onEnd()
	{
		StopAllCoroutines();
		sxview.gameObject.SetActive(false);
		gameObject.SetActive(false);
		onAnimEnd();
		if (DataManager.yindaoStep == 7)
		{
			YDFuncs.heChengOK();
		}
	}
	IEnumerator starAnim()
	{
		int index = 0;
		// One star is launched per roleStar, 0.1 seconds apart. The first lands at 1.8 + 0.5 + 0.3
		// + 0.3 = 2.9 seconds after show.
		while (index < (int)cf.ri.roleStar)
		{
			flyStars[index].gameObject.SetActive(true);
			StartCoroutine(delayDo(index));
			yield return new WaitForSeconds(0.1f);
			index++;
		}
	}

	/// <summary>
	/// Each star waits 0.5 s, flies for 0.3 s to the matching card star, then runs scaleSize with
	/// 0.223 over 0.3 s before its landing effect turns on.
	/// </summary>
	IEnumerator delayDo(int index)
	{
		yield return new WaitForSeconds(0.5f);
		yield return transformFunc.moveTo(flyStars[index].transform, cf.star.starimgs[index].transform.position, 0.3f);
		yield return transformFunc.scaleSize(flyStars[index].transform, 0.223f, 0.3f);
		flyStarsSetEff[index].SetActive(true);
	}
}
