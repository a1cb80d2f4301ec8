/*
 * On pointer down, stretches this UI element to a width of 1300 over 0.15 s through
 * RectFuncs.scale, keeping its current height; Start caches r for this.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class HitPressAction : MonoBehaviour, IPointerDownHandler
{
    RectTransform r;
    // Use this for initialization
    void Start()
    {
        r = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        StartCoroutine(anim());
    }

    IEnumerator anim()
    {
        yield return RectFuncs.scale(r, new Vector2(1300, r.sizeDelta.y), 0.15f);
        yield return new WaitForSeconds(0.2f);
    }
}
