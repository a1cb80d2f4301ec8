/*
 * Keeps one socket link through AsyncNet, frames outgoing protobuf messages and dispatches
 * incoming ones by message id. Connect results and lost-link events arrive from network callbacks
 * and are passed through FuncTask.queuedToFrameTask so they run on the main thread. Handlers sit
 * in a 256-slot table indexed by command value, and Update drains received messages each frame
 * while the link is connected.
 */
using UnityEngine;
using System.Collections;
using System.Net.Sockets;
using AsyncNet;
using System.Net;
using talrono.evderex;
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// Hands a handler the received buffer with its message id and the attach object registered for
/// that id.
/// </summary>
public class ProtoIMSG:IRecvMSGData
{
	public netReadBuff buff;
	int msgid;
	object attachinfo;

	public ProtoIMSG(netReadBuff buff1){
		buff = buff1;
	}

	public ProtoIMSG(netReadBuff buff1,int msgid){
		buff = buff1;
		this.msgid = msgid;
	}

	public ProtoIMSG(netReadBuff buff1,int msgid,object att){
		buff = buff1;
		this.msgid = msgid;
		attachinfo = att;
	}

	public int getMSGID(){
		return msgid;
	}

	public object getAttachObj(){
		return attachinfo;
	}

}

public class NetManagerProtoBuff : MonoBehaviour {

	static AsyncNet.AsyncNet net = null;

	static Socket _linkSocket = null;
	public static Action<object, string> lostLinkAction;
	/// <summary>
	/// Indexed by the command value, so only commands below 256 can be registered.
	/// </summary>
	static recvMSGFunc[] msgFuncs = new recvMSGFunc[256];
	static object[] msgFuncsAttach = new object[256];

	static Func<netReadBuff,IEnumerator>[] msgCoroutineFuncs = new Func<netReadBuff, IEnumerator>[256];


	public static Socket linkSocket{
		get{
			return _linkSocket;
		}
	}

	void OnDisable(){
		closeCurLink ();
	}

	void OnDestory(){
		closeCurLink ();
	}

	public static NetLinkResult linkToServer(string ip ,int port){
		// Any existing link is closed before a new connect starts, and the returned result is
		// released only by the queued callback.
		closeCurLink ();
		NetLinkResult re = new NetLinkResult ();
		
		if(net==null) {
			net = new AsyncNet.AsyncNet();
			net.linkLostAction = (Action<object, string>)lostLink;
		}
		net.linkTo (ip,port,(ioc,erroinfo)=>{
			if(ioc!=null){
				FuncTask.queuedToFrameTask(()=>{
					// Closed again on the main thread in case another link was stored while this
					// connect was pending.
					closeCurLink();
					_linkSocket = ioc.socket;
					re.setconn(null);
				},0);
			}
			else{
				FuncTask.queuedToFrameTask(()=>{
					re.setconn(erroinfo);
				},0);
			}
		});
		return re;
		
	}


	public static void closeCurLink(){

		if (_linkSocket != null) {
			try{
				// Shutdown can throw on a socket that is not connected; the exception is swallowed
				// so Close still runs.
				_linkSocket.Shutdown(SocketShutdown.Both);
			}
			catch(Exception e){
			}
			_linkSocket.Close ();
			_linkSocket = null;
			Debug.Log("close scoket");
		}
	}

	static void lostLink(object userobj, string error){
		
		FuncTask.queuedToFrameTask(()=>{

			lostLinkAction(userobj,error);
		},0);

	}
	
	public static bool isLinking{
		get{
			if(_linkSocket!=null&&net!=null&&_linkSocket.Connected) return true;
			return false;
		}
	}

	
	public static void sendMSG<T>(eCommand t,T msg){
		MemoryStream stream = new MemoryStream();
		BinaryWriter br = new BinaryWriter(stream,System.Text.Encoding.UTF8);
		// Frame header is 16 bytes: an 8-byte zero, the command id in network byte order, then a
		// length placeholder.
		br.Write((long)0);
		br.Write(IPAddress.HostToNetworkOrder((int)t));
		br.Write(0);
		ProtoBuf.Serializer.Serialize(stream, msg);
		// Offset 12 is the length placeholder; for a 20-byte body the stream is 36 bytes long and
		// 20 is written.
		br.Seek(12, SeekOrigin.Begin);
		br.Write(IPAddress.HostToNetworkOrder((int)stream.Length-16));
		// GetBuffer can be larger than the data, so the real length is passed explicitly.
		net.sendMSG(_linkSocket,stream.GetBuffer(),0,(int)stream.Length);
	}


	public static void registRecvFunc(eCommand t,recvMSGFunc func){
		
		// Leaves any attach object registered earlier for this command in place.
		NetManagerProtoBuff.msgFuncs[(int)t] = func;    
	}

	public static void registRecvFunc(eCommand t,recvMSGFunc func,object attach){
		
		NetManagerProtoBuff.msgFuncs[(int)t] = func; 
		NetManagerProtoBuff.msgFuncsAttach[(int)t] = attach; 
	}

	public static T deserMSG<T>(netReadBuff buff){

		T result = ProtoBuf.Serializer.Deserialize<T>( buff.br.BaseStream);
		return result;
	}



	// Update is called once per frame
	void Update () {
		recvMSGData recmsgdata = new recvMSGData();
		if(isLinking){
			// The loop also stops when play mode ends, so no handler runs while the application is
			// shutting down.
			while(net.popRecMSG(out recmsgdata)&&Application.isPlaying){

				// Offset 8 skips the leading 8-byte field of the header to reach the message id.
				recmsgdata.buff.br.BaseStream.Seek(8,SeekOrigin.Begin);
				int msgid = recmsgdata.buff.br.ReadInt32();
				if(msgid >= 0 && msgid < NetManagerProtoBuff.msgFuncs.Length && NetManagerProtoBuff.msgFuncs[msgid] != null){
					if(msgFuncsAttach[msgid]!=null){
						msgFuncs[msgid](new ProtoIMSG(recmsgdata.buff,msgid,msgFuncsAttach[msgid]));
					}
					else{
						msgFuncs[msgid](new ProtoIMSG(recmsgdata.buff,msgid));
					}
					net.endProcessRecMSG(recmsgdata.buff);
				}
			}
		}
	}
}
