/*
 * Runs a branching chat between the player and one role. show starts from a root ChatItem, and
 * addChatRecordPlayer posts the player's line and the role's replies as bubbles in content. It
 * then either offers three choices through SetSel or ends the chat. selBtn feeds the picked child
 * back into addChatRecordPlayer and adds its score; showTypeScore animates that score and shows it
 * as a fraction of maxScore on bolixinEff. Each bubble sits 125 units below the previous one, and
 * content grows by the same step; when a branch has no children, chatEnd waits two seconds and
 * backAC sends the score and returns to the role view.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChatWindow : MonoBehaviour {

    /// <summary>
    /// Denominator of the progress shown on bolixinEff; a score of 15 shows as 15/40 = 0.375.
    /// </summary>
    public const int maxScore=40;
    public RectTransform chatWindow;
    public RectTransform sel;
    public RectTransform content;
    public GameObject inputDisable;
    public Image switchBtn;
    public Sprite switchbtnSpUp;
    public Sprite switchbtnSPDown;
    public Text otherinputstateName;
    public Text otherinputstateInput;
    public GameObject leftItem;
    public GameObject rightItem;
    public Image bg;
    public RectMove scoreFlyEff;
    public Image scoreFlyEffIMG;
    public Sprite[] scoreFlyEffSPS;
    public GameObject scoreTypeIMG;
    public BoliXinEff bolixinEff;
    
    private Sprite playerSP;
    RoleInfo role;
    string roleName;

    public bool isInBottom=false;
    public int depth;
    public int score;
    /// <summary>
    /// Item whose children are currently offered as choices; selBtn reads its childs[0] to
    /// childs[2].
    /// </summary>
    public ChatItem desplayItem;
	void Start () {
        
	}
	public void show(ChatItem item,RoleInfo role){
        // Resets the per-chat state and sets the scroll content's height to zero, so the first
        // bubble starts at the top.
        depth = 0;
        score = 0;
        content.sizeDelta = new Vector2(content.sizeDelta.x, 0f);
        this.role = role;
        roleName = role.config.name;
        Main.self.bar.hide();
        this.gameObject.SetActive(true);
        scoreTypeIMG.gameObject.SetActive(false);
        bolixinEff.init(0f);
        otherinputstateName.text = roleName;
        otherinputstateInput.text = string.Empty;
        role.setHeadIMG(leftItem.GetComponent<Image>());
        PlayerInfo.loadPlayerIcon(rightItem.GetComponent<Image>(), DataManager.playerinfo.iconRes, null);

        
        inputAreaToBottom();
        // Removes bubbles left from a previous chat before the first new one is added.
        clearAllRecord();
        StartCoroutine(addChatRecordPlayer(item));
        // The background is reloaded only when it is missing or is not already BG013, which avoids
        // loading it each time the window opens.
        if (bg.sprite == null)
        {
            ResExtern.setIMG(bg, "tollgatebg/BG013", null);
        }
        else
        {
            if (bg.sprite.name != "BG013")
            {
                ResExtern.setIMG(bg, "tollgatebg/BG013", null);
            }
        }
        
	}
    public void hide()
    {
        clearAllRecord();
        this.gameObject.SetActive(false);
    }
    public void switchbtn(GameObject obj)
    {
        if (isInBottom)
        {
            inputAreaToCenter();
        }
        else
        {
            inputAreaToBottom();
        }
    }
    public void selBtn(GameObject obj)
    {
        // Choice buttons are named "1" to "3" and map to childs[0] to childs[2]; any other name
        // adds nothing but still hides the buttons below.
        switch (obj.name)
        {
            case "1":
                StartCoroutine(addChatRecordPlayer(desplayItem.childs[0]));
                addScore(desplayItem.childs[0].score);
                break;
            case "2":
                StartCoroutine(addChatRecordPlayer(desplayItem.childs[1]));
                addScore(desplayItem.childs[1].score);
                break;
            case "3":
                StartCoroutine(addChatRecordPlayer(desplayItem.childs[2]));
                addScore(desplayItem.childs[2].score);
                break;
        }
        
        // All three choices are hidden at zero alpha, so the fade-in that SetSel starts next time
        // begins from transparent.
        Color c = new Color(1f, 1f, 1f, 0f);
        Transform t = sel.Find("1");
        t.GetComponent<Image>().color = c;
        t.gameObject.SetActive(false);
        t = sel.Find("2");
        t.GetComponent<Image>().color = c;
        t.gameObject.SetActive(false);
        t = sel.Find("3");
        t.GetComponent<Image>().color = c;
        t.gameObject.SetActive(false);
    }
    void addScore(int add)
    {
        this.score += add;
        StartCoroutine(showTypeScore(add));
    }
    IEnumerator showTypeScore(int add)
    {
        int index = 0;
        // Maps the score step to a sprite: 10 uses scoreFlyEffSPS[2], 5 uses [1] and 1 uses [0].
        // Any other value pops an error window, and the animation still runs with index 0.
        if (add == 10)
        {
            index = 2;
        }
        else if (add == 5)
        {
            index = 1;
        }
        else if (add == 1)
        {
            index = 0;
        }
        else
        {
            PopWindow.showOKWindow("聊天分数错误：" + add, null);
            
        }

        yield return new WaitForSeconds(0.6f);
        // An effect that is still running is deactivated first, so it restarts from the fixed
        // start position.
        if (scoreFlyEff.gameObject.activeSelf)
        {
            scoreFlyEff.gameObject.SetActive(false);
        }
        Vector2 starpos = new Vector2(-300f, -457f);
        scoreFlyEff.startpos = starpos;
        (scoreFlyEff.transform as RectTransform).anchoredPosition = starpos;
        scoreFlyEffIMG.sprite = scoreFlyEffSPS[index];
        scoreFlyEff.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.17f);//这里等待很重要，否则会导致位置不对
        yield return scoreFlyEff.play();//等待动作完成再改变分数
        // The progress is updated only after the flight ends; for example, a score of 20 sets
        // 20/40 = 0.5.
        float p1 = this.score / (float)maxScore;
        bolixinEff.setNewPersentView(p1);
    }
    public void inputAreaToBottom()
    {
        // Bottom position is a height offset of -453 with the up arrow, and centre is 92 with the
        // down arrow; isInBottom lets switchbtn toggle between the two.
        isInBottom = true;
        switchBtn.sprite = switchbtnSpUp;
        StartCoroutine(RectFuncs.MoveHeight(chatWindow, -453f, 10f));
    }
    public void inputAreaToCenter()
    {
        isInBottom = false;
        switchBtn.sprite = switchbtnSPDown;
        StartCoroutine(RectFuncs.MoveHeight(chatWindow, 92f, 10f));
    }
    void clearAllRecord()
    {
        // GetComponentsInChildren also returns content itself, so that entry is skipped.
        // Destroying each child also removes its descendants, and Destroy takes effect only at the
        // end of the frame.
        Transform[] t=content.GetComponentsInChildren<Transform>();
        foreach(Transform c in t){
            if (c != content)
            {
                Destroy(c.gameObject);
            }
        }
    }
    IEnumerator addChatRecordPlayer(ChatItem item)
    {
        yield return null;
        // The item's left string is posted as the player's bubble with no typing delay, and input
        // stays blocked while the role's replies play out.
        yield return addOneRecord(false, item.getStrL(), false);
        inputAreaToBottom();
        inputDisable.SetActive(true);
        if (item.chatstrR != null)
        {
            for (int i = 0; i < item.chatstrR.Length; i++)
            {
                // Each non-empty reply string becomes a role bubble preceded by the typing
                // animation; empty entries are skipped.
                if (item.getStrR(i) != string.Empty)
                {
                    yield return addOneRecord(true, item.getStrR(i), true);
                }
            }
        }
        
        desplayItem = item;
        // depth counts the steps taken in this chat. With children, input reopens and the choices
        // are shown; otherwise the chat closes after chatEnd's delay.
        depth++;
        if (item.childs != null)
        {
            inputDisable.SetActive(false);
            SetSel(item);
        }
        else
        {
            StartCoroutine(chatEnd());
        }
    }
    IEnumerator waitInput(Transform t)
    {
        // The fake typing time is a random value from 0.5 to 1.5, and each 0.2 s tick subtracts
        // 0.3. A value of 1.0 runs four ticks (1.0, 0.7, 0.4, 0.1), about 0.8 s.
        float waitTime = Random.Range(0.5f, 1.5f);

        
        int stateIndex = 0;
        // The role name and the new bubble's text body "t" are hidden while the dots play, and
        // both are restored after the loop.
        otherinputstateName.enabled = false;
        GameObject tobj = t.Find("t").gameObject;
        tobj.SetActive(false);
        GameObject[] s = new GameObject[3];
       
        s[0] = t.Find("1").gameObject;
        s[1] = t.Find("2").gameObject;
        s[2] = t.Find("3").gameObject;

        while (waitTime > 0)
        {
            // stateIndex cycles through 0, 1 and 2. The status text gets that many dots, and the
            // bubble's objects "1" to "3" show stateIndex+1 dots.
            if (stateIndex == 3)
            {
                stateIndex = 0;
            }
            otherinputstateInput.text = roleName+"   对方正在输入";
            for (int i = 0; i < stateIndex; i++)
            {
                otherinputstateInput.text += ".";
            }
          
            for (int i = 0; i < 3; i++)
            {
                if (i <= stateIndex)
                {
                    s[i].gameObject.SetActive(true);
                }
                else
                {
                    s[i].gameObject.SetActive(false);
                }
            }
            stateIndex++;
            waitTime-=0.3f;
            yield return new WaitForSeconds(0.2f);
        }
        otherinputstateInput.text = string.Empty;
        otherinputstateName.enabled = true;
        tobj.SetActive(true);

        for (int i = 0; i < 3; i++)
        {
            
            s[i].gameObject.SetActive(false);
        }
    }
    IEnumerator addOneRecord(bool isLeft,string str,bool waitState)
    {
        // Clones the role template when isLeft is true and the player template otherwise, so each
        // bubble carries the head image set in show.
        GameObject g;
        if (isLeft)
        {
            g = Instantiate(leftItem);
        }
        else
        {
            g = Instantiate(rightItem);
        }
        
        g.SetActive(true);
        g.transform.SetParent(content, false);
        g.transform.localScale = Vector3.one;
        RectTransform r =g.transform as RectTransform;
        // Places the bubble by its index among content's children: the first sits at y = -25 and
        // the third at -125*2-25 = -275, matching the 125-unit growth of content.
        r.anchoredPosition = new Vector2(r.anchoredPosition.x, -125 * (content.childCount - 1) - 25);
        
        RectTransform t = g.transform.Find("t") as RectTransform;
        RectTransform bg = (t.GetChild(0) as RectTransform);
        Text txt=bg.GetComponent<Text>();
        txt.text = str;
        // Lines longer than the reference sentence get one newline inserted at that sentence's
        // length; only one break is added, so all remaining text goes on the second line.
        if (str.Length > "对了，宋小刀，上次你给我爷爷吃的是药？".Length)
        {
            txt.text= str.Insert("对了，宋小刀，上次你给我爷爷吃的是药？".Length, "\n");
        }
        
        if (waitState)
        {
            // For role replies, the bubble starts at zero size and the list grows first, so the
            // space opens while the typing animation plays. The bubble is then sized after one
            // layout frame.
            t.sizeDelta = Vector2.zero;
            yield return RectFuncs.MoveHeight(content, content.sizeDelta.y + 125, 10f);
            yield return waitInput(g.transform);
            yield return null;//等待文字排版
            t.sizeDelta = new Vector2(bg.sizeDelta.x + 40, bg.sizeDelta.y + 36);
        }
        else
        {
            // For player lines, the bubble is sized to its text plus 40 by 36 of padding before
            // content grows.
            yield return null;//等待文字排版
            t.sizeDelta = new Vector2(bg.sizeDelta.x + 40, bg.sizeDelta.y + 36);
            yield return RectFuncs.MoveHeight(content, content.sizeDelta.y + 125, 10f);
        }
        
            
        
    }
    /// <summary>
    /// Needs at least three children. Each choice button gets its child's left string and fades to
    /// full alpha over 0.2.
    /// </summary>
    public void SetSel(ChatItem item)
    {
        Transform t = sel.Find("1");
        t.gameObject.SetActive(true);
        t.GetChild(0).GetComponent<Text>().text = item.childs[0].getStrL();
        StartCoroutine(ColorSpring.ChangA(t.GetComponent<Image>(), 1f, 0.2f));
        t = sel.Find("2");
        t.gameObject.SetActive(true);
        t.GetChild(0).GetComponent<Text>().text = item.childs[1].getStrL();
        StartCoroutine(ColorSpring.ChangA(t.GetComponent<Image>(), 1f, 0.2f));
        t = sel.Find("3");
        t.gameObject.SetActive(true);
        t.GetChild(0).GetComponent<Text>().text = item.childs[2].getStrL();
        StartCoroutine(ColorSpring.ChangA(t.GetComponent<Image>(), 1f, 0.2f));
    }

    IEnumerator chatEnd()
    {
        Debug.Log("chatEnd");
        yield return new WaitForSeconds(2f);
        backAC();
    }
    public void backBtn()
    {
        // During tutorial step 8 the player cannot leave and is told to keep chatting; chatEnd
        // calls backAC directly and so is not blocked.
        if (DataManager.yindaoStep == 8)
        {
            PopWindow.showOKWindow("新手任务还没做完,继续聊天吧", null);
            return;
        }
        backAC();
    }
    void backAC()
    {
        // At tutorial step 8, UI input is stopped when the chat closes. The score is then sent for
        // the role that Main.self.rc.ri shows, this window is hidden, and that role's view
        // reopens.
        if (DataManager.yindaoStep == 8)
        {
            PopWindow.stopUIInput();
        }
        RoleInfo role1 = Main.self.rc.ri.showrole;
        MSGRole.sendChatScore(role1.config.key, score);
        
        hide();
        Main.self.rc.ri.show(role1);
    }
}
