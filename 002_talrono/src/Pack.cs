/*
 * Lays out a fixed grid of PackElement slots inside a ScrollRect's content and hands data to them.
 * The initPackView coroutine must finish first: it can load a prefab into itemtemplate, then
 * initPackProc clears content, sizes content and the view, and clones the template once per cell.
 * hasInit is set only at the end, and addData refuses to run before it. addData walks the cells in
 * the same order they were created and gives data to the first slot whose fillData accepts it.
 * clear and search walk the whole array, and elements are indexed [row, column].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ProtoBuf;

public class Pack : MonoBehaviour
{
	public GameObject itemtemplate;
	public string templateResPath;

	public MonoBehaviour contextRef;
	
	public PackElement[,] elements = null;
	public int rowCount = 0;
	public int clomnCount = 4;

	public int showRow;
	public int showClomn;

	public float intervalX = 5f;
	public float intervalY = 5f;
	
	public float startIntervalX = 5;
	public float startIntervalY = 0;
	public float endIntervalY = 0;
	public float endIntervalX = 10;

	public bool autoCalculateViewSize = true;

	public RectTransform content;
	private RectTransform rect;
	
	[HideInInspector]
	public ScrollRect scroll;
	
	public bool isHorizontal { get { if(scroll.horizontal) return true; return false; } }
		
	public bool hasInit = false;

	public bool isIniting = true;
	public int dataCount = 0;
	
	public IEnumerator initPackView ( int rowCount , int clomnCount , int showRow , int showClomn ) 
	{
		this.rect = GetComponent<RectTransform>();
		scroll = GetComponent<ScrollRect>();
		this.showRow = showRow;
		this.showClomn = showClomn;
		this.clomnCount = clomnCount;
		this.rowCount = rowCount;

		// When a resource path is set, the loaded prefab is nested inside itemtemplate and the
		// template takes its size, so every clone made later carries it.
		if ( templateResPath != string.Empty )
		{
			ResLoader.LoadTask<GameObject> res = ResLoader.LoadOrPeek<GameObject>(templateResPath);
			// Yielding the load task suspends this coroutine until the resource is available.
			yield return res;
			RectTransform rect =res.instantiateResult().GetComponent<RectTransform>();

			rect.transform.SetParent(itemtemplate.transform, false);
			
			// Anchor and pivot at the top-left with a zero position pin the loaded visual to the
			// template's top-left corner.
			rect.anchorMin = new Vector2(0 , 1);
			rect.anchorMax = new Vector2(0 , 1);
			rect.pivot = new Vector2(0 , 1);
			rect.anchoredPosition = new Vector2(0, 0);
			rect.transform.localScale = Vector3.one;
			
			itemtemplate.GetComponent<RectTransform>().sizeDelta = rect.sizeDelta;
		}
		
		initPackProc();

		hasInit = true;
	}
	
	public bool addData ( object data  , Action<PackElement,object> ac = null ) 
	{
		if ( hasInit == false )
		{
			Debug.LogError("packView has not inited2");
			return false;
		}

		// A horizontal scroll fills column by column (all rows of column 0 first), and a vertical
		// scroll fills row by row. This matches the creation order in initPackProc.
		if ( scroll.horizontal )
		{
			for ( int y = 0 ; y < clomnCount ; y++ )
				for ( int x = 0 ; x < rowCount ; x++ )
			{
				PackElement curPE = this.elements[x,y];

				// fillData accepts an empty slot or an occupied one that stacks the data. An
				// earlier slot therefore wins even when a later one could stack.
				if ( curPE.fillData(data) )
				{
					if ( ac != null )
						ac(curPE,data);
					
					return true;
				}
			}

		}

		else
		{
			for ( int x = 0 ; x < rowCount ; x++ )
				for ( int y = 0 ; y < clomnCount ; y++ )
			{
				PackElement curPE = this.elements[x,y];

				if ( curPE.fillData(data) )
				{
					if ( ac != null )
						ac(curPE,data);
					
					return true;
				}
			}
		}

		// Reached when every slot refused, meaning the grid is full and nothing could stack.
		return false;
	}

	/// <summary>
	/// p is passed through to each element's clearView. Only occupied slots lower dataCount.
	/// </summary>
	public void clear ( object p = null )
	{
		if ( hasInit == false )
			return;
		
		if ( elements != null )
		{
			foreach ( var e in elements )
			{
				e.clear(p);
			}
		}
	}

	/// <summary>
	/// Walks the 2-D array row by row, skips empty slots and returns the first match. Every element
	/// must be a T, or the cast throws.
	/// </summary>
	public T search<T>(Predicate<T> p) where T : PackElement
	{
		if ( elements != null )
		{
			foreach ( var e in elements )
			{
				T se = ((T)e);
				if ( se.data != null )
					if ( p(se) )
						return se;
			}
		}

		return null;
	}
	
	
	#region internal
	public static int getDataNeedRow ( int columnSize  , int dCount )
	{
		// This is a ceiling division by 3. For example, 7 items give 2 rows plus 1 for the
		// remainder, so 3 rows.
		int rowCount = dCount / 3;
		if (dCount % 3 != 0 )
			rowCount += 1;
		
		return rowCount;
	}
	
	void initPackProc()
	{

		// Destroy is deferred to the end of the frame, so childCount stays constant and every old
		// child is removed.
		for (int i = 0 ; i < content.childCount ; i++  )
			Destroy(content.GetChild(i).gameObject );

		// The template itself is hidden, and each clone is activated in initElement.
		itemtemplate.gameObject.SetActive(false);
		
		Vector2 itemv = itemtemplate.GetComponent<RectTransform>().sizeDelta;
		float itemheight = itemv.y;
		float iemwidth = itemv.x;
		
		elements = new PackElement[rowCount , clomnCount];
		
		content.GetComponent<RectTransform>().anchoredPosition = new Vector2(0 , 0 );

		// Example: 2 columns of width 100, intervalX 5 and startIntervalX 5 give a width of 200 +
		// 5 + 5 = 210. 50 rows of height 100 with intervalY 5 give a height of 5000 + 245 = 5245.
		content.sizeDelta =  new Vector2( clomnCount*iemwidth + (clomnCount-1)*intervalX + startIntervalX , rowCount*itemheight + (rowCount - 1)*intervalY + startIntervalY + endIntervalY );
		
		// The view is sized to show exactly showRow by showClomn cells, including both end
		// margins.
		if ( autoCalculateViewSize  )
			rect.sizeDelta = new Vector2( showClomn*iemwidth + ( showClomn - 1)*intervalX + startIntervalX + endIntervalX , showRow*itemheight + ( showRow-1)*intervalY + startIntervalY + endIntervalY );
		
		if ( scroll.horizontal )
		{
			for ( int y = 0 ; y < clomnCount ; y++ )
				for ( int x = 0 ; x < rowCount ; x++ )
					createElement(x,y,itemv);
		}
		else
		{
			for ( int x = 0 ; x < rowCount ; x++ )
				for ( int y = 0 ; y < clomnCount ; y++ )
				{
					createElement(x,y,itemv);
				}
		}
	}
	
	void createElement ( int x   , int y , Vector2 itemSize)
	{
		GameObject itemobj = GameObject.Instantiate(itemtemplate) as GameObject;
		itemobj.transform.localScale = Vector3.one;

		PackElement e = itemobj.GetComponent<PackElement>();
		
		// x is the row and y is the column, so the column sets the horizontal offset. With 100×100
		// items, intervals of 5, startIntervalX 5 and startIntervalY 0, row 2, column 1 lands at
		// (110, -210).
		float itemx = (itemSize.x + intervalX) * y + startIntervalX;
		float itemy = (itemSize.y + intervalY) * x + startIntervalY;

		e.elementRowIndex = x;
		e.elementClomnIndex = y;

		// y is negated so that rows go downward from the top of the content.
		this.initElement(e , new Vector2( itemx , -itemy ));
		elements[x,y] = e;
	}
	
	void initElement ( PackElement e  , Vector2 pos )
	{
		e.gameObject.SetActive(true);
		RectTransform t = e.GetComponent<RectTransform>();
		e.pack = this;
		// Passing false keeps the clone's local layout values instead of preserving its world
		// position.
		t.SetParent(content.transform , false);
		t.localScale = Vector3.one;
		t.anchoredPosition = pos;
		// onCreated receives the negative y offset of the slot.
		e.onCreated(pos.y);
	}

	#endregion
}
