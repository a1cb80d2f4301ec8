/*
 * Extends the UI Button so its pointer events also drive an Animator on the first child's "Image"
 * object. Pressing plays "Pressed" at normal speed, and releasing or leaving plays "Normal".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class EnterTollgateBtn : Button
{
    public Animator anim;
    void Start()
    {
        anim = transform.GetChild(0).Find("Image").GetComponent<Animator>();
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        anim.speed = 1;
        anim.Play("Pressed");
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        anim.Play("Normal");
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        anim.Play("Normal");
    }
}
