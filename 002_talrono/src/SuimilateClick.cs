/*
 * Presses UI controls at random. When enabled, it gathers every IPointerClickHandler under all
 * canvases, and it gathers them again after each scene load. On ticks of a 0.1 interval helper, it
 * fires a click on a randomly chosen active handler. After loading any scene other than main the
 * list is empty, so nothing is clicked. Handlers whose parent is named TEST are skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SuimilateClick : MonoBehaviour {

    
    IPointerClickHandler[] clicks = null;
    IPointerDownHandler[] clicks2 = null;    
    updateInterval update = new updateInterval(0.1f);
    // Use this for initialization
    void Start () {
        // Subscribes to sceneLoaded so the handler list is rebuilt after each scene change.
        SceneManager.sceneLoaded += loadedScene;
    }
	
    void OnEnable()
    {
        
        List<IPointerClickHandler> clist = new List<IPointerClickHandler>();

        Canvas[] canvasarray = FindObjectsOfType<Canvas>();
        foreach(Canvas canvas in canvasarray)
        {
            Debug.Log(canvas.gameObject.name);
            clist.AddRange(canvas.GetComponentsInChildren<IPointerClickHandler>());
        }
        clicks = clist.ToArray();
        Debug.Log(clicks.Length);
    }

    // Update is called once per frame
    void Update () {
        // Acts only when the interval helper reports a tick.
        if(update.update())
        {
            while (true)
            {
                // Integer Random.Range(1, 3) returns 1 or 2, so about half the tries aim at a
                // click handler; otherwise control falls to the pointer-down branch or the break.
                if (UnityEngine.Random.Range(1, 3) == 2 && clicks != null && clicks.Length > 0)
                {
                    int index = UnityEngine.Random.Range(0, clicks.Length);

                    MonoBehaviour cout = clicks[index] as MonoBehaviour;
                    // An inactive pick loops back and draws again, so one tick can retry several
                    // times before a click lands or the draw falls through to the break.
                    if ((cout).gameObject.activeInHierarchy)
                    {
                        if (cout.transform.parent.name == "TEST")
                        {
                            continue;
                        }
                       

                        Debug.Log((cout).gameObject.name);
                        // Button gets its own OnPointerClick; other handlers receive a fresh
                        // PointerEventData bound to the current EventSystem.
                        if (clicks[index] is UnityEngine.UI.Button)
                            (clicks[index] as UnityEngine.UI.Button).OnPointerClick(new PointerEventData(EventSystem.current));
                        else
                            clicks[index].OnPointerClick(new PointerEventData(EventSystem.current));
                        Debug.Log("doclick");
                        return;
                    }
                    continue;
                }
                if (clicks2 != null)
                {
                    int index = UnityEngine.Random.Range(0, clicks2.Length);

                    if ((clicks2[index] as MonoBehaviour).gameObject.activeSelf)
                    {
                        clicks2[index].OnPointerDown(null);
                        Debug.Log("doclick");
                        return;
                    }
                    continue;
                }
                break;
            }
        }
      
    }

    void loadedScene(Scene scene, LoadSceneMode mode)
    {
        List<IPointerClickHandler> clist = new List<IPointerClickHandler>();
        // Only the main scene is scanned; any other scene assigns an empty array, so Update clicks
        // nothing.
        if (scene.name == "main")
        {
            Canvas[] canvasarray = FindObjectsOfType<Canvas>();
            foreach (Canvas canvas in canvasarray)
            {
                Debug.Log(canvas.gameObject.name);
                clist.AddRange(canvas.GetComponentsInChildren<IPointerClickHandler>());
            }
        }
        clicks = clist.ToArray();
        Debug.Log(clicks.Length);
    }


}
