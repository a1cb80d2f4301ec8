/*
 * Wraps one shared MultiThreadNet for game networking: connecting, sending protobuf messages,
 * registering handlers per command and deserializing replies. Two custom yield instructions let
 * coroutines wait: waitConnect until the connect callback fires or a timeout passes, and
 * WaitNetMSG until a handler for a reply command receives data. The net object is created in the
 * static constructor and pumped by this MonoBehaviour's Update, or by zhiboUpdate, which uses a
 * fixed step while connected. sendMSGToLocal serializes a message and passes it straight to the
 * router entry for its command, without the network.
 */
using System.IO;
using ProtoBuf;
using UnityEngine;
using talrono.evderex;

public class WaitNetMSG : CustomYieldInstruction
{
	float    outtimer;
	public	float    outtime=5;
	bool keepwait = true;
	IRecvMSGData data;
	public WaitNetMSG(eCommand cmd){

		Net2.registRecvFunc(cmd,OnResMSG);
	}

	public void OnResMSG(IRecvMSGData d){
		data = d;
		keepwait = false;
	}

	public override bool keepWaiting {
		get {
			return keepwait;
		}
	}

	public T deserRes<T>(){
		return Net2.deserMSG<T>(data);
	}

}

public class waitConnect : CustomYieldInstruction
{
	bool conend = false;
	public ConnectState state;
	float startTime;
	float timeOut;
	public waitConnect(float timeOut=-1) {
		// -1 is the default and means 15 seconds, so waitConnect() gives up 15 s after it is
		// constructed.
		if (timeOut == -1) {
			this.timeOut = 15;
		} else {
			this.timeOut = timeOut;
		}
		startTime = Time.time;
	}

	public void setconn(ConnectState state){
		this.state = state;
		conend = true;
	}
	
	public override bool keepWaiting {
		get {
			// The timeout check runs first, so once more than timeOut seconds have passed the
			// state is forced to timeOut even if a result already arrived.
			if (Time.time - startTime > timeOut) {
				state = ConnectState.timeOut;
				return false;
			}
			if (! conend)
				return true;
			else 
				return false;
		}
	}
}


public class Net2IMSG : IRecvMSGData{
	public byte[] bts;
	public int msgid;
	private object attach;
	
	public Net2IMSG(byte[] bts, object attach = null){
		this.bts = bts;
		this.attach = attach;
	}

	public int getMSGID(){
		return msgid;
	}
	
	public object getAttachObj(){
		return attach;
	}
}

public class Net2 : MonoBehaviour {
	private static MultiThreadNet net;

	static Net2(){
		net = new MultiThreadNet();
	}

	public static waitConnect linkToServer(string ip, int port,float timeOut)
	{
		net.OnDisConnectCallback = lostLink;

		waitConnect wc = new waitConnect(timeOut);
		
		net.Connect(ip,port, ((ConnectState stat)=>{ wc.setconn(stat);}));

		return wc;
	}

	public static void closeLink()
	{
		net.Close ();
	}

	public static void sendMSG(int msgid,byte[] data){

		net.Send(msgid,data,data.Length); 
	}
	
	public static void sendMSG<T>(eCommand c,T msg){

		net.Send<T>(c,msg);
	}

	/// <summary>
	/// Sends the request, then returns a yield instruction that waits for the res command; after
	/// the yield the caller reads the reply with deserRes.
	/// </summary>
	public static WaitNetMSG sendMSG1<T>(eCommand req,eCommand res,T msg){
		net.Send<T>(req,msg);
		return new WaitNetMSG(res);
	}

	public static void sendMSGToLocal<T>(eCommand t,T msg){
		MemoryStream ms = new MemoryStream();
		Serializer.Serialize<T>(ms,msg);
		// Rewind so deserialization reads from the start of the bytes just written.
		ms.Seek(0,SeekOrigin.Begin);
		AsyncNet.netReadBuff rb = AsyncNet.netReadBuff.create(new BinaryReader (ms),null,1) ;
		ProtoIMSG mm = new ProtoIMSG(rb,(int)t);
		net._router[t](mm);
	} 

	public static void registRecvFunc(eCommand c,recvMSGFunc recfunc)
	{
		net.Register(c,recfunc);
	}

	public static void registRecvFunc(eCommand c,recvMSGFunc recfunc,object att)
	{
		net.Register(c,recfunc,att);
	}

	/// <summary>
	/// ProtoIMSG payloads go through NetManagerProtoBuff; anything else is cast to Net2IMSG and its
	/// raw bytes deserialized, so any other IRecvMSGData type throws on the cast.
	/// </summary>
	public static T deserMSG<T>(IRecvMSGData buff){
		if(buff is ProtoIMSG)
			return NetManagerProtoBuff.deserMSG<T>(((ProtoIMSG)buff).buff);
		else {
			MemoryStream ms = new MemoryStream(((Net2IMSG)buff).bts);
			return Serializer.Deserialize<T>(ms);
		}
	}

	static void lostLink()
	{
		PopWindow.showOKWindow("网络连接已断开",()=>{
			SDKRec.reStartGame();
		});
	}

	void OnDisable()
	{
		net.Close();
	}

	void OnDestory()
	{
		net.Close();
	}

	void Update()
	{
		if (net != null) {
			net.OnUpdate (Time.deltaTime);
		}
	}

	public static void zhiboUpdate()
	{
		if (net != null && net.IsConnected ()) {
			net.OnUpdate (0.005f);
		}
	}
	
}
