/*
 * Runs a TCP link layer on SocketAsyncEventArgs. Each connection's args carries an IOContext that
 * drives a receive state machine: it reads a 4-byte head (ushort body length, then ushort type)
 * and then exactly that many body bytes into a pooled netReadBuff. I/O callbacks queue each
 * completed message as recvMSGData, and the main thread drains the queue with popRecMSG and must
 * hand each buffer back through endProcessRecMSG. Sends are framed by msgManager.writemsg into
 * pooled netWriteBuff buffers, and sendProc returns buffer and args to their pools. Accepted links
 * must pass recLinkAcion on their first bytes before receiving starts, and failures go through
 * linkLost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Text;
using EX;

namespace AsyncNet
{
    /// <summary>
    /// Frames a message as a 4-byte head followed by the body; BinaryWriter and BinaryReader write
    /// and read both ushort head fields little-endian.
    /// </summary>
    public class msgManager
    {
        /// <summary>
        /// Upper bound for a whole frame, head included; both pooled buffer kinds are this size,
        /// and receiveProc drops a link whose head announces a body over 1020 bytes.
        /// </summary>
        public const int maxsize = 1024;
        public const int LENNAME = 24;       //字符数(不含结尾)
        public const int LENTALK = 128;      //字符数(不含结尾)

        public const int maxmsginterval = 50;  //毫秒

        public const byte headsize = 4;

        /// <summary>
        /// Writes the body first at offset headsize, then goes back and fills the head, because the
        /// body length is known only after ser runs. The value ser returns is used as the frame's
        /// end position from the buffer start, so the head stores it minus headsize. For example, a
        /// 10-byte body ends at 14, the head stores 10, and 14 is returned as the length to send.
        /// </summary>
        public static int writemsg(BinaryWriter bw, ushort type, ISer msg)
        {

            bw.BaseStream.Seek(headsize, SeekOrigin.Begin);

            //写入内容
            ushort size = msg.ser(bw);

            bw.Seek(0, SeekOrigin.Begin);
            bw.Write((ushort)(size - headsize));
            bw.Write(type);

            return size;
        }

        /// <summary>
        /// Same framing with two parts written back to back; only the value the second ser returns
        /// is used, as the end position of both parts together.
        /// </summary>
        public static int writemsg(BinaryWriter bw, ushort type, ISer msg, ISer attach)
        {

            bw.BaseStream.Seek(headsize, SeekOrigin.Begin);

            //写入内容
            msg.ser(bw);
            ushort size = attach.ser(bw);

            bw.Seek(0, SeekOrigin.Begin);
            bw.Write((ushort)(size - headsize));
            bw.Write(type);

            return size;
        }

        /// <summary>
        /// Reads the two ushorts in the order writemsg wrote them; the caller must first seek the
        /// reader to the frame start, as receiveProc does.
        /// </summary>
        public static msgHead readmsghead(BinaryReader br)
        {
            msgHead r;
            r.bodysize = br.ReadUInt16();
            r.type = br.ReadUInt16();
            return r;
        }

        /// <summary>
        /// Overwrites only the type field at byte offset 2 of an already written frame, leaving the
        /// length and the body unchanged.
        /// </summary>
        public static void SetHeadType(BinaryWriter bw, ushort type)
        {
            bw.Seek(2, SeekOrigin.Begin);
            bw.Write(type);
        }
    }

    /// <summary>
    /// A fixed maxsize send buffer with a writer over it; a MemoryStream built on an array cannot
    /// grow, so writes past maxsize throw instead of reallocating.
    /// </summary>
    public class netWriteBuff
    {
        byte[] _bts = new byte[msgManager.maxsize];

        public byte[] bts
        {
            get { return _bts; }
        }

        BinaryWriter _bw;

        public BinaryWriter bw
        {
            get { return _bw; }
        }

        public netWriteBuff()
        {
            // Strings are written as UTF-16 little-endian, the same encoding the read buffers use.
            _bw = new BinaryWriter(new MemoryStream(_bts), Encoding.Unicode);
        }

        public static netWriteBuff create()
        {
            return new netWriteBuff();
        }
    }

    /// <summary>
    /// A fixed maxsize receive buffer. receiveProc has the socket fill head and body directly into
    /// bts, and br later reads the same array; msgType is copied from the head so consumers need
    /// not parse it.
    /// </summary>
    public class netReadBuff
    {

        byte[] _bts = new byte[msgManager.maxsize];

        public byte[] bts
        {
            get { return _bts; }
        }
        BinaryReader _br;
        public BinaryReader br
        {
            get { return _br; }
        }

        public ushort msgType;

        public netReadBuff()
        {
            _br = new BinaryReader(new MemoryStream(_bts), Encoding.Unicode);
        }

        public static netReadBuff create()
        {
            return new netReadBuff();
        }


        /// <summary>
        /// The initializer replaces the array and reader the constructor just made, so this method
        /// does not tie the given reader to the given bytes.
        /// </summary>
        public static netReadBuff create(BinaryReader br, byte[] bts, ushort t)
        {
            return new netReadBuff() { _bts = bts, _br = br, msgType = t };
        }
    }

    /// <summary>
    /// One completed message passed from an I/O thread to the main thread: the filled buffer and
    /// the context of the link it arrived on.
    /// </summary>
    public struct recvMSGData
    {
        public netReadBuff buff;
        public IOContext ioc;

        public recvMSGData(netReadBuff buff, IOContext ioc)
        {
            this.buff = buff;
            this.ioc = ioc;
        }
    }

    /// <summary>
    /// Per-args link state kept in SocketAsyncEventArgs.UserToken; receiveProc uses readBuffSize,
    /// isReadHead and readHead to know which part of the frame it is filling and how much of it has
    /// arrived.
    /// </summary>
    public class IOContext
    {
        public Socket socket;
        public Object userSessionObj;

        /// <summary>
        /// Bytes received so far of the current part only: the head while isReadHead is true, the
        /// body after that.
        /// </summary>
        public int readBuffSize;
        public netReadBuff readBuff;  //操作转移给外部 

        public msgHead readHead;

        /// <summary>
        /// True whenever a socket reference is assigned; it does not ask the socket about its
        /// connection state.
        /// </summary>
        public bool isConnected
        {
            get
            {
                if (socket != null)
                {
                    return true;
                }
                return false;
            }
        }

        public bool isReadHead = true;  //读取头 还是 读取body


        public netWriteBuff writeBuff;   //循环发送用 ，发送完成后释放

        //不可在 外部修改
        public int sendMSGNumber;

        /// <summary>
        /// Runs through the pool's push callback; readBuff and writeBuff are left as they are.
        /// </summary>
        public void reset()
        {
            socket = null;
            userSessionObj = null;
            isReadHead = true;
            sendMSGNumber = 0;
        }
    }

    public class AsyncNet
    {
        public const int keepAliveTime = 1000;      //毫秒
        public const int maxConnectCount = 200;

        public bool hasTcpDelay = true;
        int _listenPort;
        public int listenPort
        {
            get
            {
                return _listenPort;
            }
        }

        /// <summary>
        /// Args are recycled: createArg builds them, pushArg clears them on return, and destoryArtg
        /// disposes any returned while 200 are already cached.
        /// </summary>
        ObjectPool<SocketAsyncEventArgs> argsPool;
        ObjectPool<netReadBuff> netReadBuffPool = new ObjectPool<netReadBuff>(netReadBuff.create, null, null, 500);
        ObjectPool<netWriteBuff> netWriteBuffPool = new ObjectPool<netWriteBuff>(netWriteBuff.create, null, null, 500);


        Socket listensock;

        /// <summary>
        /// Receives the lost link's userSessionObj and a reason text, after the socket has been
        /// closed.
        /// </summary>
        public Action<object, string> linkLostAction;
        /// <summary>
        /// Called with the first bytes received on an accepted link; returning false drops the
        /// link.
        /// </summary>
        public Func<netReadBuff, IOContext, bool> recLinkAcion;

        public Action<string> netErrorDes;


        /// <summary>
        /// Filled from I/O completion threads with safeEnque and drained by popRecMSG; both lock
        /// the queue object itself.
        /// </summary>
        Queue<recvMSGData> recMsgBuffList = new Queue<recvMSGData>();
        /// <summary>
        /// Sockets accepted or connected and not yet passed through linkLost, kept so the finalizer
        /// can close them.
        /// </summary>
        HashSet<Socket> allLinkSockets = new HashSet<Socket>();

        public AsyncNet()
        {
            argsPool = new ObjectPool<SocketAsyncEventArgs>(createArg, destoryArtg, pushArg, maxConnectCount);
        }

        ~AsyncNet()
        {
            if (listensock != null)
            {
                listensock.Close();
            }

            lock (allLinkSockets)
            {
                foreach (var item in allLinkSockets)
                {
                    if (item != null)
                    {
                        item.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Each args owns its own IOContext, and every asynchronous completion is routed to
        /// asyncArgCompate.
        /// </summary>
        SocketAsyncEventArgs createArg()
        {
            SocketAsyncEventArgs args = new SocketAsyncEventArgs();
            args.DisconnectReuseSocket = true;
            args.Completed += asyncArgCompate;
            args.UserToken = new IOContext();
            return args;
        }

        void destoryArtg(SocketAsyncEventArgs arg)
        {
            arg.Dispose();
        }

        /// <summary>
        /// Runs when args go back into the pool: clears the link state, the socket and the buffer,
        /// so the next user sets its own.
        /// </summary>
        void pushArg(SocketAsyncEventArgs arg)
        {
            ((IOContext)arg.UserToken).reset();
            arg.AcceptSocket = null;
            arg.SetBuffer(null, 0, 0);
        }



        /// <summary>
        /// Binds on all IPv4 interfaces when ip is null, otherwise on the parsed address, with a
        /// backlog of 10, then starts the accept chain. Only one accept is outstanding at a time,
        /// because each acceptProc posts the next one.
        /// </summary>
        public void startListen(int port, string ip = null, bool hasTcpDelay = true)
        {
            _listenPort = port;
            this.hasTcpDelay = hasTcpDelay;

            listensock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            if (ip == null)
            {
                IPEndPoint localep = new IPEndPoint(IPAddress.Any, port);
                listensock.Bind(localep);
            }
            else
            {
                IPEndPoint localep = new IPEndPoint(IPAddress.Parse(ip), port);
                listensock.Bind(localep);
            }

            listensock.Listen(10);

            newAccept();
        }

        /// <summary>
        /// Once the listener is closed, the AcceptAsync call in newAccept throws
        /// ObjectDisposedException and the accept chain stops there.
        /// </summary>
        public void stopListen()
        {
            listensock.Close();
        }

        //主线程 调用
        public bool popRecMSG(out recvMSGData rec)
        {
            // Count is read without the lock; with a single consumer, the entry it saw is still
            // there when safeDeque runs.
            if (recMsgBuffList.Count > 0)
            {
                rec = recMsgBuffList.safeDeque();
                return true;
            }

            // On an empty queue both fields are null, so callers must check the return value
            // before using rec.
            rec.ioc = null;
            rec.buff = null;
            return false;
        }


        //主线程 调用
        public void endProcessRecMSG(netReadBuff buff)
        {
            // newReceive took this buffer from the pool, and it belongs to the consumer until it
            // is pushed back here; after this it may be handed to another receive.
            netReadBuffPool.safepush(buff);
        }

        /// <summary>
        /// Dispatches each asynchronous completion by the operation that finished; any other
        /// operation drops the link.
        /// </summary>
        private void asyncArgCompate(object sender, SocketAsyncEventArgs arg)
        {
            switch (arg.LastOperation)
            {
                case SocketAsyncOperation.Receive:
                    receiveProc(arg);
                    break;
                case SocketAsyncOperation.Send:
                    sendProc(arg);
                    break;
                case SocketAsyncOperation.Accept:
                    acceptProc(arg);
                    break;
                default:
                    //异常
                    linkLost(arg, "asyncArgCompate error");
                    break;
            }
        }

        /// <summary>
        /// Takes args from the pool and gives their context a read buffer, which acceptProc later
        /// fills with the first bytes.
        /// </summary>
        void newAccept()
        {
            //新建 或从池子获取1个
            SocketAsyncEventArgs arg = argsPool.safepop();

            IOContext ioc = (IOContext)arg.UserToken;
            ioc.readBuff = netReadBuffPool.safepop();
            arg.AcceptSocket = null;
            // The accept takes no buffer (not every platform receives with an accept); acceptProc
            // reads the first bytes into readBuff for recLinkAcion to check.

            bool pending;
            try
            {
                pending = listensock.AcceptAsync(arg);
            }
            catch (ObjectDisposedException)
            {
                // The listener has been closed, so no further accept is posted.
                return;
            }

            // A synchronous completion raises no Completed event, so it is processed here on the
            // same thread.
            if (!pending)
            {
                acceptProc(arg);
            }
        }

        /// <summary>
        /// Tracks the accepted socket, does one blocking Receive of up to maxsize bytes, and lets
        /// recLinkAcion decide on them. The next accept is posted only after this check returns.
        /// </summary>
        private void acceptProc(SocketAsyncEventArgs arg)
        {
            IOContext ioc = (IOContext)arg.UserToken;
            if (arg.SocketError == SocketError.Success)
            {
                netReadBuff acceptBuff = ioc.readBuff;

                lock (allLinkSockets)
                {
                    allLinkSockets.Add(arg.AcceptSocket);
                }

                ioc.socket = arg.AcceptSocket;
                ioc.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, keepAliveTime);
                ioc.socket.NoDelay = !hasTcpDelay;

                bool connected = true;
                try
                {
                    // A single Receive may return fewer bytes than the peer sent; recLinkAcion
                    // sees whatever arrived, starting at offset 0 of the buffer.
                    ioc.socket.Receive(acceptBuff.bts, 0, msgManager.maxsize, SocketFlags.None);
                    connected = recLinkAcion(ioc.readBuff, ioc);
                }
                catch (Exception e)
                {
                    // linkLost replaces arg.UserToken with a fresh context that has no socket, so
                    // the linkLost call just below finds nothing to close and does nothing.
                    linkLost(arg, "accept error" + e.ToString());
                    connected = false;
                }

                if (!connected)
                {
                    linkLost(arg, "rec check false");
                }
                else
                {
                    // newReceive puts a fresh buffer in ioc.readBuff, which is why the accept
                    // buffer is pushed back to the pool afterwards on both paths.
                    newReceive(arg);
                }

                netReadBuffPool.safepush(acceptBuff);
            }
            else
            {
                // No socket has been assigned to the context yet, so linkLost has nothing to close
                // here.
                linkLost(arg, "accept error");
            }

            //下一个
            newAccept();
        }

        /// <summary>
        /// Starts a new frame: takes a fresh pooled buffer and asks for exactly the 4 head bytes at
        /// offset 0. The previous buffer is not returned here, because the message queue holds it.
        /// </summary>
        private void newReceive(SocketAsyncEventArgs arg)
        {
            IOContext ioc = (IOContext)arg.UserToken;
            ioc.isReadHead = true;
            ioc.readBuffSize = 0;
            ioc.readBuff = netReadBuffPool.safepop();
            arg.SetBuffer(ioc.readBuff.bts, 0, msgManager.headsize);

            // With no socket on the args, nothing happens and no receive is posted.
            if (arg.AcceptSocket != null)
            {
                if (arg.AcceptSocket.Connected == false)
                {
                    linkLost(arg, "not connected");
                }
                else
                {
                    if (!arg.AcceptSocket.ReceiveAsync(arg))
                    {
                        receiveProc(arg);
                    }
                }
            }
        }

        /// <summary>
        /// Advances the frame state machine after each receive and posts the next receive for the
        /// remaining bytes; a synchronous completion re-enters this method on the same thread.
        /// </summary>
        private void receiveProc(SocketAsyncEventArgs arg)
        {
            IOContext ioc = (IOContext)arg.UserToken;
            if (arg.SocketError != SocketError.Success)
            {
                linkLost(arg, "rec error:" + arg.SocketError);
                return;
            }

            // A successful zero-byte receive is how TCP reports that the peer has shut down its
            // sending side.
            if (arg.BytesTransferred == 0)
            {
                //绝对的断开
                linkLost(arg, "recv len 0");
                return;
            }

            ioc.readBuffSize += arg.BytesTransferred;

            if (ioc.isReadHead)
            {

                // Partial head: asks for the rest at the next offset of the same array; for
                // example, with 3 of 4 bytes in, the next receive uses offset 3 and count 1.
                if (ioc.readBuffSize < msgManager.headsize)
                {
                    //继续读
                    arg.SetBuffer(ioc.readBuffSize, msgManager.headsize - ioc.readBuffSize);
                }
                else if (ioc.readBuffSize == msgManager.headsize)
                {
                    //正好头部
                    ioc.readBuff.br.BaseStream.Seek(0, SeekOrigin.Begin);
                    msgHead head = msgManager.readmsghead(ioc.readBuff.br);
                    // Bodies up to 1020 bytes are accepted, so head plus body always fit in the
                    // maxsize array.
                    if (head.bodysize > (msgManager.maxsize - msgManager.headsize))
                    {
                        linkLost(arg, "msg body len error:" + head.bodysize);
                        return;
                    }
                    ioc.readHead = head;
                    ioc.isReadHead = false;
                    ioc.readBuffSize = 0;

                    // The body goes right after the head at offset 4, and from here on
                    // readBuffSize counts body bytes only.
                    arg.SetBuffer(msgManager.headsize, head.bodysize);

                    ioc.readBuff.msgType = head.type;
                    // An empty body completes the message at once, with no further receive for it.
                    if (head.bodysize == 0)
                    {
                        recMsgBuffList.safeEnque(new recvMSGData(ioc.readBuff, ioc));
                        newReceive(arg);
                        return;
                    }
                }
                else
                {
                    //超过头部

                    linkLost(arg, "head error");
                    return;
                }

                // Posts the receive for the rest of the head, or for the whole body.
                if (arg.AcceptSocket != null)
                {
                    if (!arg.AcceptSocket.ReceiveAsync(arg))
                    {
                        receiveProc(arg);
                    }
                }


            }
            else
            {
                // Partial body: for example, a 100-byte body with 60 bytes received asks for
                // offset 64 and count 40.
                if (ioc.readBuffSize < ioc.readHead.bodysize)
                {
                    arg.SetBuffer(ioc.readBuffSize + msgManager.headsize, ioc.readHead.bodysize - ioc.readBuffSize);
                    if (!arg.AcceptSocket.ReceiveAsync(arg))
                    {
                        receiveProc(arg);
                    }
                }
                else if (ioc.readBuffSize == ioc.readHead.bodysize)
                {

                    // The queued message keeps this buffer and context; newReceive then takes a
                    // fresh buffer for the next frame.
                    recMsgBuffList.safeEnque(new recvMSGData(ioc.readBuff, ioc));//add new

                    newReceive(arg);
                }
                else
                {
                    //超过body
                    linkLost(arg, "body error");
                    return;
                }
            }

        }


        /// <summary>
        /// Sends the caller's bytes as they are, with no framing; these args carry no write buffer,
        /// so sendProc returns only the args.
        /// </summary>
        public void sendMSG(Socket socket, byte[] bts, int offset, int len)
        {
            SocketAsyncEventArgs arg = argsPool.safepop();
            arg.AcceptSocket = socket;

            arg.SetBuffer(bts, offset, len);

            if (arg.AcceptSocket.Connected == false)
            {
                linkLost(arg, "not connected1");
            }
            else
            {
                if (!socket.SendAsync(arg))
                {
                    sendProc(arg);
                }
            }
        }

        /// <summary>
        /// Frames msg into a pooled write buffer stored in the args' context, so sendProc can
        /// return it when the send completes.
        /// </summary>
        public void sendMSG(Socket socket, ushort msgID, ISer msg)
        {
            SocketAsyncEventArgs arg = argsPool.safepop();
            arg.AcceptSocket = socket;
            //取一个 底层发送buff
            IOContext ioc = (IOContext)arg.UserToken;
            netWriteBuff nwb = netWriteBuffPool.safepop();
            ioc.writeBuff = nwb;

            int len = msgManager.writemsg(nwb.bw, msgID, msg);

            // A frame over maxsize throws here, before anything is sent.
            if (len > msgManager.maxsize)
            {
                throw new Exception("msg too len:" + len + " id:" + msgID);
            }

            arg.SetBuffer(nwb.bts, 0, len);

            if (arg.AcceptSocket.Connected == false)
            {
                linkLost(arg, "not connected1");
            }
            else
            {
                if (!socket.SendAsync(arg))
                {
                    sendProc(arg);
                }
            }

        }


        /// <summary>
        /// Same as the single-message overload, except that attach is written directly after msg in
        /// the body.
        /// </summary>
        public void sendMSG(Socket socket, ushort msgID, ISer msg, ISer attach)
        {
            SocketAsyncEventArgs arg = argsPool.safepop();
            arg.AcceptSocket = socket;
            //取一个 底层发送buff
            IOContext ioc = (IOContext)arg.UserToken;
            netWriteBuff nwb = netWriteBuffPool.safepop();
            ioc.writeBuff = nwb;

            int len = msgManager.writemsg(nwb.bw, msgID, msg, attach);

            if (len > msgManager.maxsize)
            {
                throw new Exception("msg too len:" + len + " id:" + msgID);
            }

            arg.SetBuffer(nwb.bts, 0, len);

            if (arg.AcceptSocket.Connected == false)
            {
                linkLost(arg, "not connected1");
            }
            else
            {
                if (!socket.SendAsync(arg))
                {
                    sendProc(arg);
                }
            }

        }

        /// <summary>
        /// Returns the write buffer first, whatever the result, and then the args on success; a
        /// failed send goes through linkLost.
        /// </summary>
        private void sendProc(SocketAsyncEventArgs arg)
        {
            IOContext ioc = (IOContext)arg.UserToken;

            if (ioc.writeBuff != null)
            {
                netWriteBuffPool.safepush(ioc.writeBuff);
                ioc.writeBuff = null;
            }

            if (arg.SocketError != SocketError.Success)
            {
                linkLost(arg, "send error:" + arg.SocketError);
                return;
            }
            else
            {
                argsPool.safepush(arg);
                return;
            }
        }

        /// <summary>
        /// Acts only when the context has a socket. It untracks and closes the socket, swaps in a
        /// fresh context, returns the args to the pool, and only then calls linkLostAction; errors
        /// from closing or from the callback go to netErrorDes.
        /// </summary>
        private void linkLost(SocketAsyncEventArgs arg, string errorinfo)
        {
            IOContext ioc = (IOContext)arg.UserToken;
            if (ioc.socket != null)
            {
                try
                {
                    lock (allLinkSockets)
                    {
                        allLinkSockets.Remove(ioc.socket);
                    }
                    ioc.socket.Close();
                }
                catch (Exception e)
                {
                    netErrorDes("socket close error:" + e);
                }

                // Read before the context is swapped, because the fresh context has no session
                // object.
                Object obj = ioc.userSessionObj;
                // Messages still queued keep this link's context; the pooled args take a fresh one
                // for pushArg to reset.
                arg.UserToken = new IOContext();

                argsPool.safepush(arg);

                if (linkLostAction != null)
                {
                    try
                    {
                        linkLostAction(obj, errorinfo);
                    }
                    catch (Exception e)
                    {
                        netErrorDes("socket linklost action error:" + e);
                    }
                }
            }

        }



        /// <summary>
        /// Connects out asynchronously. On success the socket gets the same keep-alive option, is
        /// tracked, and starts receiving at once, without the recLinkAcion check that accepted
        /// links go through; ac then receives the context, or null with an error text, on the
        /// connect callback's thread.
        /// </summary>
        public void linkTo(string ip, int port, Action<IOContext, String> ac)
        {
            try
            {
                Socket sk = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sk.BeginConnect(IPAddress.Parse(ip), port,
                    (ar) =>
                    {
                        IOContext ioc;
                        try
                        {
                            sk.EndConnect(ar);
                            sk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, keepAliveTime);

                            SocketAsyncEventArgs arg = argsPool.safepop();
                            ioc = (IOContext)arg.UserToken;
                            ioc.socket = arg.AcceptSocket = sk;

                            lock (allLinkSockets)
                            {
                                allLinkSockets.Add(sk);
                            }

                            newReceive(arg);
                        }
                        catch (Exception e)
                        {
                            ac(null, e.Message);
                            return;
                        }

                        ac(ioc, null);
                    }
                    , null);
            }
            catch (Exception e)
            {
                // Errors thrown before the connect starts, such as an unparsable ip, are reported
                // with the full exception text rather than just the message.
                ac(null, e.ToString());
            }
        }
    }
}
