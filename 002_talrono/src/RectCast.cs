/*
 * Maps a RectTransform's world position into the local coordinates of another RectTransform,
 * passing through screen space with Main.self.cam, and returns whether the mapping succeeded.
 */
using UnityEngine;

public class RectCast
{
    /// <summary>一个canvas元素在 另一个坐标系下的相对坐标</summary>
    public static bool rectAnchorPosToAnother(RectTransform firstrec , Vector2 firstPos , RectTransform torect ,Camera cam , out Vector2 pos)
    {
		var wpos = RectTransformUtility.WorldToScreenPoint(Main.self.cam, firstrec.transform.position);
		return RectTransformUtility.ScreenPointToLocalPointInRectangle(torect , wpos , Main.self.cam, out pos);
    }
}
