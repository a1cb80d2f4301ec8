/*
 * Character that reacts to 2D trigger hits by showing a right, left or centre effect for 0.6
 * seconds, depending on how gameRun is moving it, and then counting the hit through
 * gameRun.addHit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameRunRole : MonoBehaviour {

    public gameRun run;
    public GameObject l;
    public GameObject r;
    public GameObject c;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hides all effects when disabled, because deactivating the object stops the coroutines that
    /// would otherwise turn them off.
    /// </summary>
    void OnDisable()
    {
        l.SetActive(false);
        r.SetActive(false);
        c.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        // Inside this method, c is the collider, not the centre effect field.
        Debug.Log(c.name);
        // Moving right takes precedence over moving left, and no movement shows the centre effect.
        if (run.isToRighting)
        {
            StartCoroutine(playR());
        }
        else if (run.isToLefting)
        {
            StartCoroutine(playL());
        }
        else
        {
            StartCoroutine(playC());
        }

        run.addHit();
    }

    public IEnumerator playR()
    {
        // An effect that is already showing is not restarted by a second hit.
        if (!r.activeSelf)
        {
            r.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            r.SetActive(false);
        }
    }

    public IEnumerator playL()
    {
        if (!l.activeSelf)
        {

            l.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            l.SetActive(false);
        }
    }

    public IEnumerator playC()
    {
        if (!c.activeSelf)
        {

            c.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            c.SetActive(false);
        }
    }

}
