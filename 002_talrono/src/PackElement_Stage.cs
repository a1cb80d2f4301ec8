/*
 * Stage list cell showing its SectionInfo name; clicking makes it the selected element of its
 * SectionManager and unlights the one before.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
using UnityEngine.EventSystems;

public class PackElement_Stage : PackElement, IPointerClickHandler
{
    public SectionManager stage;
    public Image lightIMG;
    public Text destxt;

    void Start()
    {

    }

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        destxt.text = getData<SectionInfo>().name;
    }



    public void OnPointerClick(PointerEventData eventData)
    {
        // Null on the first selection; clicking the selected cell unselects and reselects it,
        // leaving it lit.
        if (stage.selElement != null)
        {
            stage.selElement.UnSelect();
        }
        stage.selElement = this;
        Select();
    }

    public void UnSelect()
    {
        lightIMG.enabled = false;
    }
    public void Select()
    {
        lightIMG.enabled = true;
    }

}
