/*
 * A singleton canvas of popup helpers: timed text toasts drawn from a pool of PopTxt, an OK
 * dialog, a yes/no dialog, an input dialog, a wait overlay, an input blocker and a debug text. The
 * static methods all go through self. Dialog coroutines run on self, and each waits in short polls
 * while the same window is still open, so repeated calls show one after another. Update counts
 * Escape presses to ask before quitting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopWindow : MonoBehaviour
{
    public static PopWindow self;
    public Image showNet;

    public PopTxt[] txtwindows;
	
	public GameObject okWindow;
	public GameObject selectWindow;
	
	public GameObject waitWindow;
	public GameObject stopInput;

    public InputField inputField;

    public UnityAction<string> inputFiledOK;
	public Text debugtxt;
    
	public HideAllChildSlowly hideImg;
	
	private int backTimes = 0;

	
	
	/// <summary>
	/// self is assigned in both the constructor and Start, so static calls work before Start has
	/// run.
	/// </summary>
	public PopWindow()
	{
		self = this;
	}
	void Start()
	{
		self = this;
	}
	private bool hasScreenScale ;
	/// <summary>
	/// The screen scale is applied only the first time the scene named "main" loads.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if (UnityEngine.SceneManagement.SceneManager.GetSceneByBuildIndex(level).name == "main" )
		{
			if (!hasScreenScale)
			{
				hasScreenScale = true;
				UICanvas.setScreenScale(GetComponent<Canvas>());
			}	
		}
	}
	private float showExitTime = -1;
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// backTimes counts Escape presses within the last second, because each press schedules
			// its own decrement after 1 s. For example, presses at 0 s and 0.6 s make it 2 and
			// trigger the exit.
			backTimes++;
		    FuncTask.doOnceAfter(1.0f ,()=>{ backTimes-- ; });
		    if ( backTimes == 1 )
		    {
			   showString("再次点击退出游戏:" + backTimes , 0.5f);
		    }

		    // showExitTime keeps further presses within 1.5 s from starting another exit attempt.
		    if (backTimes == 2 && Time.time - showExitTime>1.5f)
		    {
				showExitTime = Time.time;
				// The application quits directly only when the SDK object's tryExitGame returns
				// false.
				if (!GameObject.Find("SDKRec").GetComponent<SDKRec>().tryExitGame())
			        Application.Quit();
			}

		}
    }
	
	/// <summary>
	/// isAdd appends info on a new line, and otherwise replaces the text.
	/// </summary>
	public static void setDebugView(string info , bool isAdd )
	{
		if ( isAdd )
			self.debugtxt.text += "\n"+info;
		else
			self.debugtxt.text = info;
	}
	
    /// <summary> 当前屏幕文本信息列表 </summary>
    public static PopTxt showString(string str , float keepTime )
    {
	    // The loop keeps overwriting txt, so the last inactive PopTxt in the array is used. When
	    // all are active, it logs and returns null.
	    PopTxt txt = null;
        for (int i = 0; i < self.txtwindows.Length; i++)
        {
            if ( self.txtwindows[i].gameObject.activeSelf == false )
            {
                txt = self.txtwindows[i];
            }
        }

        if ( txt != null )
        {
	        txt.gameObject.SetActive(true);
            txt.setTxt(str);
            // A keepTime of zero or less leaves the toast shown until something hides it.
            if (keepTime > 0)
                self.StartCoroutine(delaydo(keepTime , txt.gameObject));

            return txt;
        }
        else
        {
            Debug.LogWarning("pop txt too much!!!!!");
        }

        return null;
    }

    /// <summary>  延时执行 </summary>
    private static IEnumerator delaydo ( float t , GameObject obj )
    {
        yield return new WaitForSeconds(t);
        obj.SetActive(false);
    }

    #region Ok window
	/// <summary> 显示ok弹出框 显示完毕 执行ok 回调函数 </summary>
    public static void showOKWindow(string descript, UnityEngine.Events.UnityAction ok = null)
    {
	    self.StartCoroutine(self.showOkWindow1(descript, ok));
    }
    /// <summary> 显示ok弹出框 显示完毕 执行ok 回调函数 </summary>
    IEnumerator showOkWindow1(string des, UnityEngine.Events.UnityAction ok)
    {
	    // Waits in 0.2 s steps until an earlier OK dialog closes.
	    while (okWindow.activeSelf)
		    yield return new WaitForSeconds(0.2f);
	    
	    okWindow.SetActive(true);

	    okWindow.transform.Find("img/des").GetComponent<Text>().text = des;

	    Button btn = okWindow.GetComponentInChildren<Button>();
	    // The click hides the window and removes every listener before running ok, so the next
	    // dialog never fires an old callback.
	    btn.onClick.AddListener(delegate
	    {
		    okWindow.SetActive(false);
		    btn.onClick.RemoveAllListeners();
		    if (ok != null)
			    ok();
	    });
    }
    #endregion

    #region input
	/// <summary> 显示输入窗口 ok回调函数</summary>
    public static void showInputWindow(string defaultstr, UnityEngine.Events.UnityAction<string> ok)
    {
	    // inputOK later calls the stored callback, so this must run first.
	    self.inputField.transform.parent.gameObject.SetActive(true);
        self.inputFiledOK = ok;
    }

    public void inputOK()
    {
        this.inputFiledOK(this.inputField.text);
        this.inputField.transform.parent.gameObject.SetActive(false);
    }
	#endregion

	#region select
	/// <summary> 选择 ok  cancel </summary>
    public static WaitBoolState showSelectWindow( string describe )
    {
	    // The caller yields on the returned state and reads stateResult after either button sets
	    // it.
	    WaitBoolState state = new WaitBoolState();
	    
	    self.StartCoroutine(self.selectWindowProc(state , describe));
	    return state;
    }
	
	/// <summary> 选择 ok  cancel </summary>
    public static void showSelectWindow(string des , Action<bool> isOK)
    {
	    self.StartCoroutine(self.selectProc1(des , isOK));
    }

    /// <summary>
    /// Wraps the state-based dialog and turns its result into a single callback call.
    /// </summary>
    IEnumerator selectProc1(string des, Action<bool> isOK)
    {
	    WaitBoolState state = new WaitBoolState();
	    self.StartCoroutine(self.selectWindowProc(state , des));
	    yield return state;

	    if (state.stateResult)
	    {
		    isOK(true);
	    }
	    else
	    {
		    isOK(false);
	    }
    }    
    
    IEnumerator selectWindowProc(WaitBoolState state , string describe)
    {
	    // Waits in 0.3 s steps until an earlier select dialog closes.
	    while ( selectWindow.activeSelf == true )
		    yield return new WaitForSeconds(0.3f);

        selectWindow.SetActive(true);
	    
        this.selectWindow.transform.Find("img/des").GetComponent<Text>().text = describe;
        // Buttons are matched by the names "ok" and "cancel". Their listeners are reset, so only
        // this dialog's state receives the answer.
        foreach (Button btn in this.selectWindow.GetComponentsInChildren<Button>())
        {
            if ( btn.transform.name == "ok") 
            {
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    selectWindow.SetActive(false);
                    state.setState(true);
                });
            }
            else if (btn.transform.name == "cancel")
            {
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    selectWindow.SetActive(false);
                    state.setState(false);
                });
            }
        }

    }
    
    
    #endregion

    #region wait
    /// <summary> 显示等待窗口 </summary>
    public static void showWaitWindow()
    {
        // When the overlay is already open, a message is shown and the overlay is turned off and
        // back on, which re-runs its OnEnable handlers.
        if (self.waitWindow.activeSelf)
        {
            showOKWindow("欢迎回来!", null);
            hideWaitWindow();
        }
        self.waitWindow.SetActive(true);
    }

    /// <summary> 隐藏等待窗口 </summary>
    public static void hideWaitWindow()
    {
        self.waitWindow.SetActive(false);
    }
    #endregion

    #region  利用脸挡住UI响应
    public static void stopUIInput()
    {
	    // Stops are not counted, so a single startUIInput undoes any number of stopUIInput calls.
	    if ( self.stopInput.activeSelf )
	    {
		    Debug.Log("stop input has opened");
			return;
	    }
        self.stopInput.SetActive(true);
    }

    public static void startUIInput()
    {
        self.stopInput.SetActive(false);
    }
    #endregion
}

public class canInterruptPorc : CustomYieldInstruction
{ 
    public bool interrupt;
    public canInterruptPorc(Func<bool> interrunpta)
    {
        
    }

    public override bool keepWaiting { get; }
}
