/*
 * Holds one page's stage buttons. initView shows the page and numbers its buttons one after
 * another from the given first stage index.
 */
using UnityEngine;

public class TollgateView : MonoBehaviour
{
    public GameObject btntemp;
    public TollgateBtn[] tollgateBtnList;

    public void initView(int firstTollgateIndex)
    {
        this.gameObject.SetActive(true);
        for (int i = 0; i < tollgateBtnList.Length; i++)
        {
            tollgateBtnList[i].initView(firstTollgateIndex + i);
        }
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    [ContextMenu("preSetTollgate")]
    public void preSetTollgate()
    {
        int index = 0;
        for (int i = 1; i <= transform.childCount; i++)
        {
            var child = transform.Find(i.ToString());
            tollgateBtnList[index] = child.GetComponentInChildren<TollgateBtn>();
            index++;
        }
    }
}
