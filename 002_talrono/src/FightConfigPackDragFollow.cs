/*
 * A drag manager whose drag start does nothing; ending a drag runs the base handling and
 * re-enables the scroll view, and each frame moves rect to the mouse, in fcrect's local space,
 * whenever rect is set.
 */
using UnityEngine;
using UnityEngine.UI;

//容器 选中 物品 后左键按住拖动，后随拖动
public class FightConfigPackDragFollow : PackItemDragManager
{
	private RectTransform rect;
	public ScrollRect sc;
	private RectTransform fcrect;

	protected override void startDrag(PackElement startDragE){
	}

	protected override void stopDrag(PackElement startDragE)
	{
		base.stopDrag (startDragE);
		sc.enabled = true;
	}

	protected override void Update ()
	{
		base.Update ();
		if (rect != null) {
			Vector2 postion;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(fcrect,Input.mousePosition,null,out postion);
			rect.anchoredPosition = postion;
		}
	}
		
}
