/*
 * TestPackElement adds PackElementDrag to every slot it creates, so presses reach the drag
 * manager. testPack builds a 50-row, 2-column grid showing 5 rows by 2 columns when it starts.
 */
using UnityEngine.EventSystems;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using UnityEngine.UI;

public class TestPackElement : PackElement
{
    public bool drag;
    public bool select;

    private UnityTimer timer = new UnityTimer();
    public override void onCreated(float r)
    {
        // Calling base keeps the scroll subscription that drives visibility checks.
        base.onCreated(r);
        gameObject.AddComponent<PackElementDrag>();
    }
}
public class testPack : MonoBehaviour {
	public Pack p;

	// Use this for initialization
	System.Collections.IEnumerator Start () {
		yield return this.p.initPackView(50 , 2 , 5 , 2);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
