/*
 * One slot of a Pack grid that holds a single data object. fillData stores data in an empty slot
 * and counts it in pack.dataCount, while clear reverses this. When the slot is occupied, stacking
 * is left to the canPiled and isSameType overrides, which refuse by default. onCreated subscribes
 * to the pack's scroll, so every scroll re-checks visibility and fires OnVisible or OnInVisible on
 * each change, for vertical packs only.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PackElement : MonoBehaviour
{
	[HideInInspector]
	public Pack pack;

    public object data;

    public int elementRowIndex;
    public int elementClomnIndex;

	public bool isInVisiable = false;

	public bool fillData(object adddata)
	{
		if ( data != null )
		{
			if ( canPiled()  && isSameType(adddata))
			{
				// Data stays unchanged on a stack, and resetView(true) tells the subclass that
				// only the count changed.
				resetView(true);
				return true;
			}
			return false;
		}
		else
		{
			// Filling an empty slot with null returns true but leaves it empty and uncounted.
			if ( adddata != null)
				pack.dataCount ++;

			data = adddata;
			
			resetView(false);
			return true;
		}
	}

	/// <summary>
	/// Passes a click to the slot type's own handler, for callers that hold only a PackElement (a
	/// simulated click selects a slot). A slot type without one ignores it.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		IPointerClickHandler h = this as IPointerClickHandler;
		if (h != null)
			h.OnPointerClick(eventData);
	}

	public T getData<T>()
	{
		// A wrong type throws on the cast.
		return (T)data;
	}

	public void clear( object p )
	{
		// The null check keeps a repeated clear from lowering dataCount twice.
		if ( data != null )
		{
			pack.dataCount--;
			// clearView runs before data is nulled, so an override can still read the old data.
			clearView(p);
			data = null;
		}
	}
	
	#region 可实现
	
	public virtual void onCreated(float r)
    {
	    // Overrides must call base, or the slot stops tracking visibility. pack.scroll is already
	    // set by initPackView before any slot is created.
	    pack.scroll.onValueChanged.AddListener(onScrollRoll);
    }

	public virtual void resetView(bool isNumberChange ) {}

	protected virtual void clearView ( object p )
	{
	}
	
	protected virtual bool isSameType(object data)
    {
	    return false;
    }

	protected virtual bool canPiled()
    {
	    return false;
    }

	protected bool checkCanVisible()
    {
	    if (!pack.isHorizontal)
        {
	        RectTransform rect = this.transform as RectTransform;
		    float packupPos = pack.content.anchoredPosition.y;

		    RectTransform r = ( pack.transform as RectTransform );
		    float packdownPos = pack.content.anchoredPosition.y + r.sizeDelta.y;

		    // -anchoredPosition.y is the slot's distance from the content top, compared against
		    // the scrolled window. A slot is hidden once it is more than two heights above the
		    // view or below its bottom. Example: a slot at -210 with height 100 and content
		    // scrolled to 500 gives 210 + 200 < 500, so it is invisible.
		    if ( -rect.anchoredPosition.y + rect.sizeDelta.y*2 < packupPos || -rect.anchoredPosition.y > packdownPos)
		    {
				// The callbacks fire only on a change of state, not on every scroll event.
				if ( isInVisiable == false )
				{
					isInVisiable = true;
					OnInVisible();
				}
				return false;
			}
			else
			{
				if ( isInVisiable == true )
				{
					isInVisiable = false;
					OnVisible();
				}
				return true;
			}
		    
	    }
	    // Horizontal packs always count as visible and never fire the callbacks.
	    return true;
    }

	void onScrollRoll( Vector2 pos )
    {
	    checkCanVisible();
    }

	protected virtual void OnInVisible()
    {
    }

	protected virtual void OnVisible()
    {
    }

	void OnBecameInvisible()
    {
	    Debug.Log("OnBecameInvisible:");
	    
    }
	
	#endregion
}
