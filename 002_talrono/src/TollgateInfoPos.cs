/*
 * Sets where the info popup and its pointer sit for one tile.
 */
using UnityEngine;

public class TollgateInfoPos : MonoBehaviour {

	public Vector2 infoPos;
	public Vector2 dirpos;
	public Quaternion dirRotate;
}
