/*
 * Invokes onPointDown when needTimes presses arrive, each within interval seconds of the previous
 * one. It also offers helpers to show, hide or destroy a GameObject from UI events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class MultTimesBtn : MonoBehaviour, IPointerDownHandler
{
    private float preTime;
    public int clicktimes;
    public UnityEvent onPointDown;
    public bool enable = true;
    public int needTimes = 1;
    public float interval = 0.3f;
    

    void Awake() {
        preTime = Time.time;
    }

    #region IPointerDownHandler 成员

    public void OnPointerDown(PointerEventData eventData)
    {
        if (enable && onPointDown != null ) {
            // A quick press extends the streak and a slow press restarts it at 1. With needTimes 2
            // and interval 0.3, presses at 0 and 0.2 fire once; a third press at 0.4 makes 3 and
            // fires nothing.
            if (Time.time - preTime < interval)
            {
                clicktimes++;
                if (clicktimes == needTimes) { 
                    onPointDown.Invoke();
                }
            }
            else { 
                clicktimes=1;
                if (clicktimes == needTimes) {
                    onPointDown.Invoke();
                }
            }
            preTime = Time.time;
        }
    }

    #endregion

    public   void closeObj(GameObject obj) {
        obj.SetActive(false );
    }
    public  void openObj(GameObject obj) {
        obj.SetActive(true );
    }
    public void destoryObj(GameObject obj)
    { 
        GameObject.Destroy(obj);
    }

}
