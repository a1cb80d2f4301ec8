/*
 * Links a live-room session between the game server and an Android view through two files in the
 * persistent data path. Entering registers server push handlers, requests the room, passes the
 * room data as JSON to an Android Java class, then starts a background thread. Every 50 ms that
 * thread calls Net2.zhiboUpdate, writes the oldest queued server event to zb1.txt once that file
 * is empty, and reads and clears zb.txt, turning any chat or gift found there into server
 * requests. recvLeaveRoom notifies the server and stops the thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using talrono.evderex;
using LitJson;
using UnityEngine;

public class ZhiBoRecvProcess : MonoBehaviour {
    /// <summary>
    /// A gift in either direction: item id, count and sender name.
    /// </summary>
    public class SendGift {
        public int id;
        public int number;
        public string playerName;
    }
    public class MessageToU {
        public string chatmsg; //chatmsg为null时不发送这个
        public SendGift gift; //gift为null时不发送这个
        public int charge = -1;//charge为-1时不发送
    }

    public class OtherChat {
        public string msg;
        public string name;
    }

    /// <summary>
    /// JSON shape written to zb1.txt; each queued instance carries exactly one of its three parts,
    /// set by the handler that built it.
    /// </summary>
    public class MessageToA {
        public OtherChat otherChat;
        public string otherJoin;
        public SendGift sendGift;
    }
    /// <summary>
    /// Loop flag for popThread; clearing it ends the thread after its current pass.
    /// </summary>
    static bool threadRuning = false;
    static AndroidJavaClass UnityUtils;
    static int enterRoleKey;
    static Thread td;
    static string readFile;
    static string writeFile;
    /// <summary>
    /// Server handlers add events here, and popThread removes them one per pass, and only after a
    /// successful write.
    /// </summary>
    static Queue<MessageToA> recvMSGList = new Queue<MessageToA>();

    //当离开直播
    public void recvLeaveRoom() {
        Debug.Log("leaveRoom");
        // Uses the role key stored by reqEnterRoom to name the room being left.
        ReqLeavRoom r = new ReqLeavRoom();
        r.rolekey = enterRoleKey;
        Net2.sendMSG(eCommand.reqLeavRoom, r);
        threadRuning = false;
        PopWindow.showOKWindow("leaveRoom");
    }

    /// <summary>
    /// Each push handler converts one server message into a MessageToA and queues it for popThread.
    /// </summary>
    static void resOtherEnter(IRecvMSGData d) {
        ResOtherEnter r = Net2.deserMSG<ResOtherEnter>(d);
        MessageToA m = new MessageToA();
        m.otherJoin = r.otherPlayerName;
        recvMSGList.Enqueue(m);
    }
    static void resOtherSendGift(IRecvMSGData d) {
        ResOtherSendGift r = Net2.deserMSG<ResOtherSendGift>(d);
        MessageToA m = new MessageToA();
        m.sendGift = new SendGift();
        m.sendGift.id = r.giftKey;
        m.sendGift.number = r.giftNumber;
        m.sendGift.playerName = r.sendPlayerName;
        recvMSGList.Enqueue(m);
    }
    static void resOtherChatMsg(IRecvMSGData d) {
        ResOtherChatMessage r = Net2.deserMSG<ResOtherChatMessage>(d);
        MessageToA m = new MessageToA();
        m.otherChat = new OtherChat();
        m.otherChat.msg = r.msg;
        m.otherChat.name = r.name;
        recvMSGList.Enqueue(m);
    }

    /// <summary>
    /// Handlers are registered before the request is sent, so pushes that follow entry get queued.
    /// The coroutine runs on FuncTask.self because this method is static.
    /// </summary>
    public static void reqEnterRoom(int rolekey) {
        Net2.registRecvFunc(eCommand.resOtherEnter, resOtherEnter);
        Net2.registRecvFunc(eCommand.resOtherSendGift, resOtherSendGift);
        Net2.registRecvFunc(eCommand.resOtherChatMessage, resOtherChatMsg);

        enterRoleKey = rolekey;
        FuncTask.self.StartCoroutine(enterProc());
    }
    static IEnumerator enterProc() {
        PopWindow.showOKWindow("enterProc");
        ReqEnterRoom qr = new ReqEnterRoom();
        qr.rolekey = enterRoleKey;
        // Sends reqEnterRoom and suspends the coroutine until the resEnterRoom reply is available.
        WaitNetMSG re = Net2.sendMSG1<ReqEnterRoom>(eCommand.reqEnterRoom, eCommand.resEnterRoom, qr);
        yield return re;
        Debug.Log("aaaaaaaaaaa");
        ResEnterRoom r = re.deserRes<ResEnterRoom>();
        AVKitInitData d = new AVKitInitData();

        d.channlID = r.channelID;
        d.zhuboName = r.zhuboName;
        d.zhuboIMG = r.zhuboIconRes;
        d.GZNumbers = r.anchorNums;
        d.GZGXList = r.imgsList;
        // The chat list starts empty; it is not taken from the reply.
        d.chatlist = new List<chatItem>();
        d.jinQuan = r.jinQuan;
        d.yinQuan = r.yinQuan;
        d.playerName = r.playerName;

        PopWindow.showOKWindow("open view");
        openView(d);
    }
    static void openView(AVKitInitData d) {
        string jsonString = JsonMapper.ToJson(d);
        PopWindow.showOKWindow(jsonString);
        // The Java class is kept in a static field; initavkit receives the current Unity activity
        // and the room JSON.
        UnityUtils = new AndroidJavaClass("com.jj.tt.live.UnityUtils");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                UnityUtils.CallStatic("initavkit", jo, jsonString);
            }
        }
        // File messaging starts only after initavkit has been called.
        initdataProcess();
    }
    //初始化收发消息的
    public static void initdataProcess() {
        // zb.txt carries requests into the game and zb1.txt carries events out. Only zb1.txt is
        // created here, because zb.txt is opened with OpenOrCreate on every read.
        readFile = Application.persistentDataPath + "/zb.txt";
        writeFile = Application.persistentDataPath + "/zb1.txt";
        if (File.Exists(writeFile) == false) {
            var fs = File.Create(writeFile);
            fs.Close();
        }

        threadRuning = true;
        td = new Thread(popThread);
        td.Start();
    }
    //独立线程接发消息,发送消息先化成json文件格式输出到文本文本,再输入过去
    static void popThread() {
        while (threadRuning) {
            // Polls every 50 ms. An exception is logged and ends the loop, which stops messaging
            // until initdataProcess starts a new thread.
            Thread.Sleep(50);
            try {
                //做接受和发送消息
                updateMSGProcess();
            } catch (Exception e) {
                Debug.Log("upate error:" + e.ToString());
                break;
            }
        }
        Debug.Log("out zhibo");
    }

    static void updateMSGProcess() {
        Net2.zhiboUpdate();
        //写入
        if (recvMSGList.Count > 0) {
            // Peeking, then dequeuing only after a successful write, keeps an event at the head
            // while zb1.txt is still occupied, so it is retried on the next pass and order is
            // kept.
            MessageToA m = recvMSGList.Peek();
            if (writeToA(m)) {
                recvMSGList.Dequeue();
            }
        }


        //接受消息
        FileStream f = null;
        try {
            // If zb.txt cannot be opened, the pass ends and reading is retried 50 ms later.
            f = File.Open(readFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        } catch (Exception) {
            return;
        }
        string str = null;
        StreamReader sr = new StreamReader(f);
        str = sr.ReadToEnd();
        StreamWriter sw = new StreamWriter(f);
        // The file is read whole and then truncated to zero length, so each message is handled
        // once.
        f.SetLength(0);
        f.Flush();
        sw.Close();
        sr.Close();
        f.Close();
        if (str != null && str.Length > 0) {
            // The whole file is parsed as one MessageToU. A message may carry both a chat and a
            // gift, and each part present becomes its own server request.
            MessageToU mu = LitJson.JsonMapper.ToObject<MessageToU>(str);
            if (mu.chatmsg != null) {
                ReqSendChat rsc = new ReqSendChat();
                rsc.msg = mu.chatmsg;
                Net2.sendMSG<ReqSendChat>(eCommand.reqSendChat, rsc);
            }
            if (mu.gift != null) {
                //送礼物
                ReqSendGifts r = new ReqSendGifts();
                r.key = mu.gift.id;
                r.number = mu.gift.number;
                r.playerName = mu.gift.playerName;
                Net2.sendMSG(eCommand.reqSendGifts, r);

            }
        }

    }

    public static bool writeToA(MessageToA msg) {
        //写入
        string str = JsonMapper.ToJson(msg);
        FileStream f = null;
        try {
            f = File.Open(writeFile, FileMode.OpenOrCreate, FileAccess.Write);
        } catch {
            return false;
        }
        // A file longer than one byte still holds an unread event, so nothing is written and false
        // leaves the message queued. Otherwise the JSON is written from the start of the file,
        // which is not truncated first.
        if (f.Length > 1) {
            f.Close();
            return false;
        }
        StreamWriter sw = new StreamWriter(f);
        sw.Write(str);
        sw.Flush();
        sw.Close();
        return true;
    }
}
