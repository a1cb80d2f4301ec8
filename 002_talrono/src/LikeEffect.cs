/*
 * Switches a three-part effect between three presets, and each one activates the object first.
 * normal shows only part1 with the child effects off. like adds part2, turns the effects on and
 * uses sprite 9 and image index 0. veryLike adds part3 too, with sprite 10 and image index 1.
 * ContextMenu lets each preset be run from the Unity editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class LikeEffect : MonoBehaviour
{

	public GameObject part1;
	public GameObject part2;
	public GameObject part3;
	public Image likeImg;
	public IMGListShow LikeTypeIMG;
	public IMGListShow LikeJingyan;
	public MonoBehaviour childEff1;
	public MonoBehaviour childEff2;
	public MonoBehaviour childEff3;

	[ContextMenu("normal")]
	public void normal()
	{
		gameObject.SetActive(true);
		part1.gameObject.SetActive(true);
		part2.gameObject.SetActive(false);
		part3.gameObject.SetActive(false);
		childEff1.enabled = false;
		childEff2.enabled = false;
		childEff3.enabled = false;
	}
	[ContextMenu("like")]
	public void like()
	{
		gameObject.SetActive(true);
		part1.gameObject.SetActive(true);
		part2.gameObject.SetActive(true);
		part3.gameObject.SetActive(false);
		childEff1.enabled =true;
		childEff2.enabled =true;
		childEff3.enabled =true;
		likeImg.sprite = Main.self.commonIcon.sps[9];
		LikeTypeIMG.setSPS(0);
		LikeJingyan.setSPS(0);
	}
	[ContextMenu("veryLike")]
	public void veryLike()
	{
		gameObject.SetActive(true);
		part1.gameObject.SetActive(true);
		part2.gameObject.SetActive(true);
		part3.gameObject.SetActive(true);
		childEff1.enabled =true;
		childEff2.enabled =true;
		childEff3.enabled =true;
		likeImg.sprite = Main.self.commonIcon.sps[10];
		LikeTypeIMG.setSPS(1);
		LikeJingyan.setSPS(1);
	}
}
