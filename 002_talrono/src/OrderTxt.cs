/*
 * Shows a rank: 1 to 3 each turn on one of three images, and any other number is written as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderTxt : MonoBehaviour {
	public Image img1;
	public Image img2;
	public Image img3;
	public Text txt;

	public void settxt(int number){
		
		// Everything is cleared first so the image or text of an earlier rank doesn't stay
		// visible.
		img1.gameObject.SetActive(false);
		img2.gameObject.SetActive(false);
		img3.gameObject.SetActive(false);
		txt.text = string.Empty;
		switch (number) {
			case 1:img1.gameObject.SetActive(true);break;
			case 2:img2.gameObject.SetActive(true);break;
			case 3:img3.gameObject.SetActive(true);break;
			default:txt.text = number.ToString();break;
		}
	}
	
}
