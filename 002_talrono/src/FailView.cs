/*
 * Groups the defeat panel's objects, points text and fight-level image that Score toggles.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FailView
{
	public GameObject failIcon,failLost;
	public Text lostJifen;
	public Image duanwei;
}
