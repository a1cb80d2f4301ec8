/*
 * Runs callbacks on Unity's main thread from one component that persists across scenes. Static
 * queues take work from any caller, optionally after a delay timed on a System.Threading.Timer.
 * FixedUpdate runs at most one plain Action and one parameterised call per physics step.
 * Registered lists are invoked every Update and LateUpdate, and the coroutine helpers run on the
 * instance found through self.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Threading;

public class FuncTask : MonoBehaviour
{
	private static FuncTask self_;

	private static Queue<Action> aclist = new Queue<Action>(); 
	private static Queue<funcWithParam> acParamlist = new Queue<funcWithParam>(); 
	private static List<funcWithParam> updateFunc = new List<funcWithParam>(); 
	private static List<Action> lateUpdateFunc = new List<Action>(); 
	private static List<Timer> timers = new List<Timer>();
	
	/// <summary>
	/// Searches the scene only while no instance has set itself in Start or OnEnable; the coroutine
	/// helpers need a non-null result.
	/// </summary>
	public static FuncTask self{ 
		get { 
			if (self_ == null)
				self_ = FindObjectOfType<FuncTask> ();

			return self_;
		} 
	}
	// Use this for initialization
	void Start ()
	{
		self_ = this;
		DontDestroyOnLoad (gameObject);
	}

	void OnEnable(){
		self_ = this;
	}

	void OnDisable(){
		self_ = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each entry receives its stored obj; entries added through the Action<object> overload
		// get null.
		for (int i = 0; i < updateFunc.Count; i++) {
			funcWithParam fp = updateFunc [i];
			fp.ac.Invoke(fp.obj);
		}
	}

	void LateUpdate(){
		for (int i = 0; i < lateUpdateFunc.Count; i++) {
			lateUpdateFunc[i].Invoke();
		}
	}
	void FixedUpdate(){
		// Only one item per queue runs per fixed step, so a burst of queued work is spread over
		// several steps.
		if (aclist.Count > 0) {
			ExternFuncs.safeDeque(aclist)();
		}
		if (acParamlist.Count > 0) {
			funcWithParam fp = ExternFuncs.safeDeque(acParamlist);
			fp.ac(fp.obj);
		}
	}
	public static void queuedToFrameTask(Action ac, float delay = 0){
		if (delay > 0) {
			afterDelay(()=>ExternFuncs.safeEnque(aclist,ac), delay);
		}
		else{
			ExternFuncs.safeEnque(aclist,ac);
		}
	}

	public static void queuedToFrameTask(Action<object> ac,object obj, float delay){
		funcWithParam fc = new funcWithParam(){ac = ac, obj = obj};
		// Unlike the Action overload, this one always goes through a timer, even when delay is
		// zero.
		afterDelay(()=>ExternFuncs.safeEnque(acParamlist,fc), delay);

	}

	/// <summary>
	/// Runs enqueue once on a timer thread after delay seconds. The timer is held in timers until
	/// it fires, so it is not collected before then, and is disposed once it has.
	/// </summary>
	static void afterDelay(Action enqueue, float delay){
		// Declared before assignment so the callback can reach its own timer to remove and dispose
		// it.
		Timer t = null;
		t = new Timer((o)=>{
			enqueue();
			lock (timers) { timers.Remove(t); }
			t.Dispose();
		});
		lock (timers) { timers.Add(t); }
		// Period 0 makes the timer fire once; the due time is in milliseconds, so delay 1.5
		// becomes 1500.
		t.Change((long)(delay * 1000),0);
	}

	public static void doOnceAfter(float delay,Action ac){
		self.StartCoroutine (self.doOnceAfter (ac, delay));
	}

 	IEnumerator doOnceAfter(Action ac,float delay){
		yield return new WaitForSeconds (delay);

		ac ();
	}

	public static void addUpdateFunc(funcWithParam ac){

		updateFunc.Add(ac);
	}

	public static void removeUpdateFunc(funcWithParam ac){
		
		updateFunc.Remove(ac);
	}

	public static void addUpdateFunc(Action<object> ac){
	
		// The wrapper made here is not returned, so removeUpdateFunc has nothing to pass for it.
		funcWithParam fw = new funcWithParam(){ac = ac};
		updateFunc.Add(fw);
	}
	public static void addLateUpdateFunc(Action ac){
		lateUpdateFunc.Add(ac);
	}

	public static void removeLateUpdateFunc(Action ac){
		lateUpdateFunc.Remove(ac);
	}

	/// <summary>
	/// Builds a one-unit square lying in the XZ plane, centred on pos, from four corners and two
	/// triangles that share the edge between vertices 1 and 2.
	/// </summary>
	public static GameObject createPlane(Vector3 pos){
		GameObject obj = new GameObject ();
		obj.transform.position = Vector3.zero + pos;
		MeshFilter mf = obj.AddComponent<MeshFilter>();
		Mesh mesh = mf.mesh = new Mesh();

		mesh.vertices = new Vector3[]{
			new Vector3(-0.5f, 0, -0.5f),
			new Vector3(-0.5f, 0, 0.5f),
			new Vector3(0.5f, 0, -0.5f),
			new Vector3(0.5f, 0, 0.5f)
		};

		mesh.triangles = new int[]{
			0, 1, 2,
			2, 1, 3
		};

		// mesh uvs are omitted for simplicity
		MeshRenderer mr = obj.AddComponent<MeshRenderer>();
		mr.material = new Material(Shader.Find("Standard"));

		return obj;
	}


	static IEnumerator doAfterProc(IEnumerator routine,UnityEngine.Events.UnityAction ac){
		// Yielding the nested coroutine pauses here until routine finishes, so ac runs only after
		// its last step.
		yield return self.StartCoroutine(routine);
		ac.Invoke();
	}
	public static void doAfter(IEnumerator routine,UnityEngine.Events.UnityAction ac){
		self.StartCoroutine(doAfterProc(routine,ac));
	}


}
