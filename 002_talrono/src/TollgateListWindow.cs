using UnityEngine;
using System.Collections;

public class TollgateListWindow : MonoBehaviour {

    public Pack p;

    
	public void open(){
        gameObject.SetActive(true);
        StartCoroutine(openProc());
    }

    IEnumerator  openProc(){

        // One list entry per 50 stages, rounded up to the next whole number. For example, 120
        // stages gives 3 entries, and 130 stages gives 3.
        int elementCount = Mathf.CeilToInt((float)tollgateConfigLoader.Data.Count / (float)50);


        if (!p.hasInit)
        {
            yield return p.initPackView( elementCount, 1, 13, 1);
            // Entries are added only when the view is first set up.
            for (int i = 0; i < elementCount; i++)
                p.addData(new System.Object(), null);
        }
    }

	public void onCloseBtn(){
		close();
	}

	void close(){
        gameObject.SetActive(false);
	}
}
