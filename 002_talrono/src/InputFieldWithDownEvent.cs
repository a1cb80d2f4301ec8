/*
 * An InputField that invokes an optional onPointDown event after its normal pointer-down handling,
 * so other code can react to presses on the field.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputFieldWithDownEvent :InputField
{
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        if (onPointDown != null) { 
            onPointDown.Invoke();
        }
    }

    public UnityEvent onPointDown;
    

}
