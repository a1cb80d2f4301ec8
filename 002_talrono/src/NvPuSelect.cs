/*
 * Drives a character-selection dialogue. Three Spine-animated roles can be cycled, one is
 * confirmed through a popup, and scripted lines are revealed one at a time while the player picks
 * a name. show loads the skeletons, asks the server for a random name and shows role 0. nextSay
 * advances sayIndex, and each value of it triggers a UI effect, sound or window. The chosen role's
 * ename goes to DataManager.useNvPu and the confirmed name is sent to the server; at the end the
 * object destroys itself and then calls the end callback.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
/// <summary>
/// Per-role data set in the inspector: head image, skeleton, an ename used by doanim and by audio
/// paths, display name, description and dialogue lines.
/// </summary>
[System.Serializable]
public class NvpuRole
{
    public Image head;
    public SkeletonGraphic sk;
    public string ename;
    public string name;
    public string describe;
    /// <summary>
    /// nextSay steps through this array, so its length decides which step is the last line and when
    /// the dialogue ends.
    /// </summary>
    public string[] content = new string[] { "范加尔我人文氛围", "蜂窝及仍无法饿", "无法为结尾分为非" };
}
public class NvPuSelect : MonoBehaviour
{
    public NvpuRole[] roles;
    public int showRoleIndex;
    public Text namet;
    public Text contenttxt;
    public Image lightHeadIMG;
    public int sayIndex;
    public GameObject namewindow;
    public InputField setnamet;
    public Text dname;
    public Text ddescribe;
    public Text ddescribe2;
    bool interruptSay;
    System.Action endac;
    /// <summary>
    /// Guards the one-time screen scale setup in Start.
    /// </summary>
    bool hasScreenScale;

    /// <summary>
    /// The running text-reveal coroutine, kept so that a new line can stop the previous one before
    /// it starts.
    /// </summary>
    Coroutine c; 
    // Use this for initialization
    void Start()
    {
        // Scales through the parent's Canvas component, so this object is expected to sit directly
        // under a Canvas.
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(transform.parent.GetComponent<Canvas>());
        }
    }

    public void show(System.Action end)
    {
        Debug.Log("show");
        gameObject.SetActive(true);
        this.endac = end;
        randomNameBtn();
        // Role 0 is shown only after loadSpine finishes, so setRole does not activate a skeleton
        // before its data is set.
        StartCoroutine(showProc());

    }

    IEnumerator showProc()
    {
        yield return loadSpine();
        setRole(0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            interruptSay = true;
        }
    }

    IEnumerator loadSpine()
    {
        // Loads the three skeletons one after another and then hides them all; setRole later shows
        // only the current one. roles must hold at least three entries.
        yield return ResExtern.setSpine1(roles[0].sk, "nvpu/luolia");
        yield return ResExtern.setSpine1(roles[1].sk, "nvpu/yinva");
        yield return ResExtern.setSpine1(roles[2].sk, "nvpu/yujiea");
        roles[0].sk.gameObject.SetActive(false);
        roles[1].sk.gameObject.SetActive(false);
        roles[2].sk.gameObject.SetActive(false);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void left()
    {
        sayIndex = 0;
        // Wraps from the first role to the last: showRoleIndex 0 gives -1, which becomes 2.
        int dst = showRoleIndex - 1;
        if (dst == -1)
            dst = 2;
        setRole(showRoleIndex, dst);
    }

    public void right()
    {
        sayIndex = 0;

        int dst = showRoleIndex + 1;
        // Wraps from the last role to the first: showRoleIndex 2 gives 3, which becomes 0.
        if (dst == 3)
            dst = 0;
        setRole(showRoleIndex, dst);
    }

    public void selRoleBtn(int index)
    {
        setRole(showRoleIndex, index);
    }

    public void setRole(int preindex, int curindex)
    {
        // Hides the previous skeleton first. When preindex equals curindex, as on the first call
        // with (0, 0), the same skeleton is hidden and then shown again.
        roles[preindex].sk.gameObject.SetActive(false);

        showRoleIndex = curindex;
        //下一个角色
        NvpuRole role = roles[curindex];
        role.sk.gameObject.SetActive(true);

        // The split point is the length of this sample sentence; any description text past it goes
        // into ddescribe2, and a shorter description goes whole into ddescribe.
        int decindex = "天真可爱的小萝莉，喜欢撒娇，有点冒失，但是对待工作态度".Length;
        if (role.describe.Length > decindex)
        {
            ddescribe.text = role.describe.Substring(0, decindex);
            ddescribe2.text = role.describe.Substring(decindex);
        }
        else
        {
            ddescribe.text = role.describe;
        }

        dname.text = role.name;
        //遮罩

        lightHeadIMG.transform.SetParent(role.head.rectTransform,false);
        // Moves the highlight image under the new role's head, keeping its local layout, and
        // offsets it 12.5 units to the left.
        lightHeadIMG.rectTransform.anchoredPosition = new Vector2(-12.5f, 0f);
        doanim(role);

        namet.text = role.name;
        // The first line replaces xxx with the current name field, is prefixed with a full-width
        // space, and is revealed in 0.06 s steps by TextFuncs.slowShow.
        string ct = "　" + role.content[0].Replace("xxx", setnamet.text);

        // Stopping the earlier reveal keeps two coroutines from writing to contenttxt at the same
        // time.
        if (c != null)
            StopCoroutine(c);
       c= StartCoroutine(TextFuncs.slowShow(contenttxt,ct, 0.06f, 3));
    }

    void doanim(NvpuRole nr)
    {
        // Each known ename plays its greeting clip and a looping intro animation at a fixed index,
        // then queues animation 0 with a delay equal to the intro's duration. An unknown ename
        // does nothing. The indexes assume each skeleton has at least that many animations.
        switch (nr.ename)
        {
            case "yujie":
                Music.PlayAudioSingleOnce("nvpu/yujie/1", 1f);
                nr.sk.AnimationState.SetAnimation(0, nr.sk.SkeletonData.Animations.Items[1], true);
                nr.sk.AnimationState.AddAnimation(0, nr.sk.SkeletonData.Animations.Items[0], true, nr.sk.SkeletonData.Animations.Items[1].Duration);
                break;
            case "luoli":
                Music.PlayAudioSingleOnce("nvpu/luoli/7", 1f);
                nr.sk.AnimationState.SetAnimation(0, nr.sk.SkeletonData.Animations.Items[7], true);
                nr.sk.AnimationState.AddAnimation(0, nr.sk.SkeletonData.Animations.Items[0], true, nr.sk.SkeletonData.Animations.Items[7].Duration);
                break;
            case "yinv":
                Music.PlayAudioSingleOnce("nvpu/yinv/11", 1f);
                nr.sk.AnimationState.SetAnimation(0, nr.sk.SkeletonData.Animations.Items[11], true);
                nr.sk.AnimationState.AddAnimation(0, nr.sk.SkeletonData.Animations.Items[0], true, nr.sk.SkeletonData.Animations.Items[11].Duration);
                break;
        }
    }

    public void nextSay()
    {

        //选择
        if (sayIndex == 0)
        {
            StartCoroutine(selProc());
            sayIndex++;
            return;
        }
        namet.text = roles[showRoleIndex].name;
        sayIndex++;

        // Steps are keyed on fixed sayIndex values: 2 clears the speaker name and shakes the
        // dialogue, 4 and 6 play a voice clip of the chosen role, 5 opens the naming window, and 7
        // hides the main buttons and shakes again.
        if (sayIndex == 5)
        {
            namewindow.SetActive(true);
        }

        if (sayIndex < roles[showRoleIndex].content.Length)
        {
            if (c != null)
                StopCoroutine(c);
            string line;

            if (sayIndex == 6)
                line = "　" + roles[showRoleIndex].content[sayIndex].Replace("玩家ID", setnamet.text);
            else
                line = "　" + roles[showRoleIndex].content[sayIndex];

            this.c=StartCoroutine(TextFuncs.slowShow(contenttxt,line, 0.06f, 3));
        }
        // On the last line, the speaker label shows the player's chosen name.
        if (sayIndex == roles[showRoleIndex].content.Length - 1)
        {
            namet.text = setnamet.text;
        }

        if (sayIndex == 2)
        {
            namet.text = string.Empty;
            FuncTask.doOnceAfter(0.2f, () => { GetComponent<Animator>().Play("doudong"); });
        }

        // Once sayIndex reaches the line count, onEnd runs as a coroutine hosted by FuncTask,
        // because onEnd destroys this object and a coroutine hosted here would stop with it.
        if (sayIndex == roles[showRoleIndex].content.Length)
        {
            FuncTask.self.StartCoroutine(onEnd());
        }

        if (sayIndex == 7)
        {
            Main.self.animBtnsHide();
            // The this != null check skips the animation if the object was destroyed during the
            // 0.3 s delay.
            FuncTask.doOnceAfter(0.3f, () => { if (this != null) GetComponent<Animator>().Play("doudong"); });
        }

        if (sayIndex == 4)
        {
            Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/11", -1);
        }

        if (sayIndex == 6)
        {
            Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/11", -1);
        }
    }

    IEnumerator onEnd()
    {
        Debug.Log("sel nvpu end");
        // With no callback, nothing happens. Otherwise the object is destroyed, one frame passes
        // so the destruction completes, and then the callback runs.
        if (endac != null)
        {
            GameObject.Destroy(gameObject);
            yield return null;
            endac();
        }
    }

    IEnumerator selProc()
    {

        WaitBoolState state = PopWindow.showSelectWindow("你确定选择" + namet.text + "作为你的小姐姐吗?");
        yield return state;
        // Confirming hides the arrow buttons, so the role can no longer change, and stores the
        // role's ename as the chosen one.
        if (state.stateResult)
        {
            transform.Find("leftbtn").gameObject.SetActive(false);
            transform.Find("rightbtn").gameObject.SetActive(false);
            DataManager.useNvPu = roles[showRoleIndex].ename;
            Debug.Log("selnvpu:" + DataManager.useNvPu);
        }
        else
        {
            sayIndex = -1;
        }

    }

    /// <summary>
    /// The reply fills the name field through resRandomName.
    /// </summary>
    public void randomNameBtn()
    {
        Net2.registRecvFunc(eCommand.resRandomName, resRandomName);
        Net2.sendMSG<CommonCMD>(eCommand.reqRandomName, new CommonCMD());
    }
    void resRandomName(IRecvMSGData d)
    {
        ResRandomName res = Net2.deserMSG<ResRandomName>(d);
        setnamet.text = res.rName;
    }

    public void nameOkBtn()
    {
        // Shows the wait window; resSetName hides it whatever the outcome.
        PopWindow.showWaitWindow();
        changeName(setnamet.text, roles[showRoleIndex].ename);
    }

    public void changeName(string name, string nvpu)
    {
        Net2.registRecvFunc(eCommand.resSetName, resSetName);
        ReqSetName req = new ReqSetName();
        req.name = name;
        req.selnvpu = nvpu;
        Net2.sendMSG<ReqSetName>(eCommand.reqSetName, req);
    }

    void resSetName(IRecvMSGData buff)
    {
        PopWindow.hideWaitWindow();
        ResSetName res = Net2.deserMSG<ResSetName>(buff);

        // Error codes 1, 2 and 3 each show an OK popup and leave the naming window open for
        // another try; any other code is taken as success.
        switch (res.errorCode)
        {
            case 1:
                PopWindow.showOKWindow("名字重复", null);
                break;
            case 2:
                PopWindow.showOKWindow("名字包含禁用内容", null);
                break;
            case 3:
                PopWindow.showOKWindow("起名错误", null);
                break;
            default:
                namewindow.SetActive(false);
                setNameEnd();
                break;
        }

    }

    void setNameEnd()
    {
        // Advances the dialogue, then stores the accepted name locally and on the tdgAcount
        // object; DataManager.playerinfo must already exist here.
        nextSay();
        DataManager.playerinfo.name = setnamet.text;
        DataManager.playerinfo.tdgAcount.SetAccountName(DataManager.playerinfo.name);
    }

    void OnDestroy()
    {
        // Clears each role's skeleton when this object is destroyed.
        foreach (var r in roles)
        {
            r.sk.Clear();
        }
    }


}
