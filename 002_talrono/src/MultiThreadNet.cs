using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using talrono.evderex;

/// <summary>
/// One TCP link to the login or game server. A background thread reads frames; connect results,
/// received messages and a dropped link are queued and run by OnUpdate on the thread that pumps it.
/// Frame: 8 zero bytes, command as big-endian int32, body length as big-endian int32, protobuf body.
/// </summary>
public class MultiThreadNet
{
    public const int headsize = 16;

    /// <summary>
    /// Called from OnUpdate when the link drops without Close being asked for.
    /// </summary>
    public Action OnDisConnectCallback;

    /// <summary>
    /// One handler per command; Register replaces the previous one.
    /// </summary>
    public Dictionary<eCommand, recvMSGFunc> _router = new Dictionary<eCommand, recvMSGFunc>();
    Dictionary<eCommand, object> attachs = new Dictionary<eCommand, object>();

    Queue<Action> events = new Queue<Action>();
    Socket socket;
    object sendLock = new object();

    /// <summary>
    /// Closes any current link first. cb gets CONNECTED, or INVALID when the connect fails; it runs in
    /// OnUpdate like every other callback.
    /// </summary>
    public void Connect(string ip, int port, Action<ConnectState> cb)
    {
        Close();
        Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        lock (this)
        {
            socket = s;
        }
        s.BeginConnect(ip, port, (ar) =>
        {
            try
            {
                s.EndConnect(ar);
            }
            catch (Exception)
            {
                dropLink(s, false);
                events.safeEnque(() => cb(ConnectState.INVALID));
                return;
            }
            // Queued before the reader starts, so the connect result comes before any message.
            events.safeEnque(() => cb(ConnectState.CONNECTED));
            Thread t = new Thread(receiveProc);
            t.IsBackground = true;
            t.Start(s);
        }, null);
    }

    /// <summary>
    /// Safe to call twice; keeps the handlers, and no disconnect callback follows.
    /// </summary>
    public void Close()
    {
        Socket s;
        lock (this)
        {
            s = socket;
            socket = null;
        }
        if (s != null)
        {
            s.Close();
        }
    }

    public bool IsConnected()
    {
        Socket s = socket;
        return s != null && s.Connected;
    }

    public void Send(int msgid, byte[] body, int len)
    {
        Socket s = socket;
        if (s == null)
        {
            return;
        }
        byte[] frame = writeFrame(msgid, body, len);
        try
        {
            lock (sendLock)
            {
                s.Send(frame);
            }
        }
        catch (Exception)
        {
            dropLink(s, true);
        }
    }

    public void Send<T>(eCommand cmd, T msg)
    {
        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, msg);
        Send((int)cmd, ms.GetBuffer(), (int)ms.Length);
    }

    /// <summary>
    /// The attach object reaches the handler through getAttachObj of each message.
    /// </summary>
    public void Register(eCommand cmd, recvMSGFunc func, object attach = null)
    {
        lock (_router)
        {
            _router[cmd] = func;
            attachs[cmd] = attach;
        }
    }

    /// <summary>
    /// Runs everything queued since the last call on the calling thread. Commands without a handler
    /// are dropped.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
        Action ac;
        while (events.safeDeque(out ac))
        {
            ac();
        }
    }

    void dispatch(int msgid, byte[] body)
    {
        recvMSGFunc func;
        object attach;
        lock (_router)
        {
            if (!_router.TryGetValue((eCommand)msgid, out func))
            {
                return;
            }
            attachs.TryGetValue((eCommand)msgid, out attach);
        }
        Net2IMSG m = new Net2IMSG(body, attach);
        m.msgid = msgid;
        func(m);
    }

    void receiveProc(object o)
    {
        Socket s = (Socket)o;
        try
        {
            NetworkStream ns = new NetworkStream(s, false);
            while (true)
            {
                int msgid;
                byte[] body = readFrame(ns, out msgid);
                events.safeEnque(() => dispatch(msgid, body));
            }
        }
        catch (Exception)
        {
            dropLink(s, true);
        }
    }

    /// <summary>
    /// Only the current link counts: a socket already replaced or closed by Close is ignored.
    /// </summary>
    void dropLink(Socket s, bool notify)
    {
        lock (this)
        {
            if (socket != s)
            {
                return;
            }
            socket = null;
        }
        s.Close();
        if (notify)
        {
            events.safeEnque(() =>
            {
                if (OnDisConnectCallback != null)
                {
                    OnDisConnectCallback();
                }
            });
        }
    }

    /// <summary>
    /// Builds one frame around the first len bytes of body.
    /// </summary>
    public static byte[] writeFrame(int msgid, byte[] body, int len)
    {
        MemoryStream stream = new MemoryStream(headsize + len);
        BinaryWriter bw = new BinaryWriter(stream);
        bw.Write((long)0);
        bw.Write(IPAddress.HostToNetworkOrder(msgid));
        bw.Write(IPAddress.HostToNetworkOrder(len));
        bw.Write(body, 0, len);
        return stream.ToArray();
    }

    /// <summary>
    /// Reads one whole frame, however the bytes are split, and returns its body. Throws
    /// EndOfStreamException when the peer closes.
    /// </summary>
    public static byte[] readFrame(Stream s, out int msgid)
    {
        byte[] head = new byte[headsize];
        s.ReadExactly(head, 0, headsize);
        msgid = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 8));
        byte[] body = new byte[IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 12))];
        s.ReadExactly(body, 0, body.Length);
        return body;
    }
}
