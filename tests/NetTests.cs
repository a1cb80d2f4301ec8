/*
 * Tests the client socket layer against a loopback TcpListener that acts as the server. frame
 * builds a server frame: a 16-byte head whose first 8 bytes stay zero, the command as a big-endian
 * int at offset 8 and the body length at offset 12, followed by the protobuf body. Net2 is tested
 * through its static link; link builds a MultiThreadNet directly. The tests call each one's update
 * in a loop through pumpUntil, and expect connection states, replies and drops to arrive from it.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using talrono.evderex;
using Xunit;

// Net2 is static, so every test that links it must share this collection.
[Collection("Net2")]
public class NetTests
{
    /// <summary>
    /// For a 3-byte body the frame is 19 bytes: 8 zero bytes, the command, the length 3, then the
    /// body.
    /// </summary>
    static byte[] frame<T>(eCommand cmd, T msg)
    {
        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, msg);
        byte[] f = new byte[16 + ms.Length];
        BinaryPrimitives.WriteInt32BigEndian(f.AsSpan(8), (int)cmd);
        BinaryPrimitives.WriteInt32BigEndian(f.AsSpan(12), (int)ms.Length);
        ms.ToArray().CopyTo(f, 16);
        return f;
    }

    static void pumpUntil(Action pump, Func<bool> done)
    {
        // Gives up after 5 seconds; the final check then fails the test instead of hanging it.
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done() && DateTime.Now < end)
        {
            pump();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    static (MultiThreadNet, NetworkStream) link(TcpListener l)
    {
        MultiThreadNet net = new MultiThreadNet();
        ConnectState st = ConnectState.INVALID;
        // Connect is called before AcceptTcpClient, which blocks until the client's connection
        // arrives.
        net.Connect("127.0.0.1", ((IPEndPoint)l.LocalEndpoint).Port, s => st = s);
        NetworkStream server = l.AcceptTcpClient().GetStream();
        pumpUntil(() => net.OnUpdate(0), () => st == ConnectState.CONNECTED);
        return (net, server);
    }

    [Fact]
    public void Net2RequestCrossesSocketAndReplyReachesItsHandler()
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        waitConnect wc = Net2.linkToServer("127.0.0.1", ((IPEndPoint)l.LocalEndpoint).Port, 5);
        NetworkStream server = l.AcceptTcpClient().GetStream();
        pumpUntil(Net2.zhiboUpdate, () => wc.state == ConnectState.CONNECTED);

        bool staleCalled = false;
        // A handler is registered for the reply command; the test expects the waiter made by
        // sendMSG1 to take the reply, so this handler is never called.
        Net2.registRecvFunc(eCommand.resSelectServer, d => staleCalled = true);
        WaitNetMSG wait = Net2.sendMSG1(eCommand.reqSelectServer, eCommand.resSelectServer, new ReqSelectServer() { serverID = 7 });

        byte[] head = new byte[16];
        server.ReadExactly(head, 0, 16);
        // The request's head must start with 8 zero bytes, as frame writes them.
        Assert.Equal(0L, BitConverter.ToInt64(head, 0));
        Assert.Equal((int)eCommand.reqSelectServer, BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(8)));
        byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(12))];
        server.ReadExactly(body, 0, body.Length);
        Assert.Equal(7, ProtoBuf.Serializer.Deserialize<ReqSelectServer>(new MemoryStream(body)).serverID);

        server.Write(frame(eCommand.resSelectServer, new ResSelectServer() { pass = "ticket" }));
        // keepWaiting turns false once the reply has been dispatched to the waiter.
        pumpUntil(Net2.zhiboUpdate, () => !wait.keepWaiting);
        Assert.Equal("ticket", wait.deserRes<ResSelectServer>().pass);
        Assert.False(staleCalled);
        // Net2 is static, so its link is closed to leave nothing open for the next test in the
        // collection.
        Net2.closeLink();
        l.Stop();
    }

    [Fact]
    public void DroppedLinkCallsDisconnectButCloseDoesNot()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var (net, server) = link(l);
        int lost = 0;
        // A close from the server side must call the disconnect callback exactly once and leave
        // the client not connected.
        net.OnDisConnectCallback = () => lost++;
        server.Close();
        pumpUntil(() => net.OnUpdate(0), () => lost == 1);
        Assert.False(net.IsConnected());

        (net, server) = link(l);
        net.OnDisConnectCallback = () => lost++;
        // The client's own Close must not call the callback: after a wait and an update, lost is
        // still 1.
        net.Close();
        Thread.Sleep(100);
        net.OnUpdate(0);
        Assert.Equal(1, lost);
        l.Stop();
    }

    [Fact]
    public void FramesSplitAndJoinedAcrossReadsAreDispatchedWhole()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var (net, server) = link(l);
        System.Collections.Generic.List<int> got = new System.Collections.Generic.List<int>();
        net.Register(eCommand.resSaoDangTimes, d => got.Add(Net2.deserMSG<ResSaoDangTimes>(d).saoDangTimes));

        // With cuts at 0, 5 and a.Length - 1, the three writes are the first 5 head bytes, the
        // rest of the first frame but its last byte, then that byte joined with all of the second
        // frame.
        byte[] a = frame(eCommand.resSaoDangTimes, new ResSaoDangTimes() { saoDangTimes = 300 });
        byte[] b = frame(eCommand.resSaoDangTimes, new ResSaoDangTimes() { saoDangTimes = 4 });
        byte[] all = new byte[a.Length + b.Length];
        a.CopyTo(all, 0);
        b.CopyTo(all, a.Length);
        // Cuts fall inside the first head and inside the first body; the last write joins the end of
        // the first frame with the whole second one.
        int[] cuts = { 0, 5, a.Length - 1, all.Length };
        for (int i = 0; i + 1 < cuts.Length; i++)
        {
            server.Write(all, cuts[i], cuts[i + 1] - cuts[i]);
            server.Flush();
            Thread.Sleep(50);
            net.OnUpdate(0);
            // After the first two writes no frame is complete, so nothing may be dispatched yet.
            if (i < 2)
            {
                Assert.Empty(got);
            }
        }
        pumpUntil(() => net.OnUpdate(0), () => got.Count == 2);
        // Both frames are dispatched whole and in the order they were sent.
        Assert.Equal(new[] { 300, 4 }, got);
        net.Close();
        l.Stop();
    }
}
