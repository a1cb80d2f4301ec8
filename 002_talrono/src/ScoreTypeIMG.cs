/*
 * Shows a score rank by mapping each UnLockType to a slot in scoreTypeSP: 4 for beautiful down to
 * 0 for locked and any other value, so the array needs five entries.
 */
using UnityEngine;

public class ScoreTypeIMG : MonoBehaviour {

	public Sprite[] scoreTypeSP;
	public UnityEngine.UI.Image img;

	public void set(UnLockType t)
	{
		switch(t)
		{
		case UnLockType.beautiful:
			img.sprite = scoreTypeSP[4];
			break;
		case UnLockType.verygood:
			img.sprite = scoreTypeSP[3];
			break;
		case UnLockType.good:
			img.sprite = scoreTypeSP[2];
			break;
		case UnLockType.normal:
			img.sprite = scoreTypeSP[1];
			break;
		case UnLockType.locked:
			img.sprite = scoreTypeSP[0];
			break;
		default:
			img.sprite = scoreTypeSP[0];
			break;
		}
	}
}
