/*
 * Switches a button among four looks by toggling two effect objects, a gray material, two
 * animators and interactability; isCanLingqu reads the state back from canLingquEff, so only
 * setCanLingqu turns it true.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoXiangBtn : MonoBehaviour {

	public Image baoxiangimg;
	public Animator baoxiangAnim;
	public Material grayMat;
	public GameObject lingquEff;
	public Animator lingquAnim;
	public GameObject canLingquEff;
	public Button btn;
	
	public bool isCanLingqu(){
		if (canLingquEff.activeSelf) {
			return true;
		}
		return false;
	}
	
	public void setHasLingqu(){
		// Same as setLingquAnim except lingquAnim stays off, so the effect shows without
		// animating.
		lingquAnim.enabled = false;
		lingquEff.SetActive(true);
		canLingquEff.SetActive(false);
		baoxiangimg.material = grayMat; 
		baoxiangAnim.enabled = false;
		btn.interactable = false;
	}
	
	public void setLingquAnim(){
		lingquAnim.enabled = true;
		lingquEff.SetActive(true);
		canLingquEff.SetActive(false);
		baoxiangimg.material = grayMat; 
		baoxiangAnim.enabled = false;
		btn.interactable = false;
	}
	
	public void setDisable(){
		lingquEff.SetActive(false);
		canLingquEff.SetActive(false);
		baoxiangimg.material = grayMat;
		baoxiangAnim.enabled = false;
		btn.interactable = false;
	}
	
	public void setCanLingqu(){
		lingquEff.SetActive(false);
		canLingquEff.SetActive(true);
		// Null puts the Image back on its default material, undoing the gray look.
		baoxiangimg.material = null;
		baoxiangAnim.enabled = true;
		btn.interactable = true;
	}
}
