/*
 * Each row covers a block of 50 levels: row 0 shows 1 - 50, row 2 shows 101 - 150. A click opens
 * page elementRowIndex in the tollgate manager and closes the list window.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PackElement_tollgate : PackElement, IPointerClickHandler
{
    public TollgateListWindow listwindow;
    public Text numbertxt;

    public override void resetView(bool isNumberChange)
    {
        Debug.Log(elementRowIndex);
        int begin = (elementRowIndex)*50+1;
        int end = (elementRowIndex + 1)*50;
        numbertxt.text = "    "+begin.ToString()+" - "+end.ToString()+"关";
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Main.self.tollgatemgr.setPage(elementRowIndex, 0);
        listwindow.onCloseBtn();
    }
}
