/*
 * Raises m_onLongPress every frame while a pointer stays pressed on the object for longer than
 * longPressStartDelay seconds. Releasing, leaving the object or re-enabling it ends the press.
 * getKeepTime reports how long the press has lasted past the delay.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/LongPressButton")]
public class UILongPressButton : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler
{
    [SerializeField]
    private UnityEvent m_onLongPress;
	
    private float beginTime = 0;
    public float longPressStartDelay = 0.2f;
    public bool isMouseExsit=false;

    public void OnPointerDown(PointerEventData eventData)
    {
        beginTime = Time.time;
        isMouseExsit = true;
    }

    private void OnEnable()
    {
        isMouseExsit = false;
    }
    // Update is called once per frame
    private void Update()
    {
        if (isMouseExsit )
        {
            // Fires on every frame past the delay, not just once; with a delay of 0.2, a press
            // held for 1 second fires on frames across its last 0.8 seconds.
            if (Time.time - beginTime > longPressStartDelay && m_onLongPress != null)
            {
                m_onLongPress.Invoke();
            }
        }
    }

    public float getKeepTime() {
        // Negative before the delay ends: 0.1 seconds after the press, with a delay of 0.2, it
        // returns -0.1.
        return Time.time - beginTime - longPressStartDelay;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isMouseExsit = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isMouseExsit = false;
    }

    public void openObj(GameObject obj)
    {
        obj.SetActive(true);
    }
    
}
