/*
 * Opens one panel and fills its two LikeView rows from the role's likeList and verylikeList.
 */
using UnityEngine;

public class LikeWindow : MonoBehaviour
{

	public LikeView likeNormal;
	public LikeView likeVery;
	public void show(RoleInfo ri)
	{
		gameObject.SetActive(true);
		likeNormal.setLike(ri.likeList);
		likeVery.setLike(ri.verylikeList);
	}

	public void btnClose()
	{
		gameObject.SetActive(false);
	}
}
