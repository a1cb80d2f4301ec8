/*
 * Button that swaps its target graphic to disableMat when disabled and can switch on one of
 * several state images.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyBtn_DiableIMG : Button
{
	public Material disableMat;

	public Image[]	stateIMG;

	protected override void OnDisable ()
	{
		base.OnDisable ();
		
		targetGraphic.material = disableMat;
	}


	public void setState(int index){
		// index must be within stateIMG; other images are left as they are.
		stateIMG [index].enabled = true;
	}
}
