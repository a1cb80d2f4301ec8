/*
 * Runs AsyncNet server and client instances against each other over loopback TCP. Each test starts
 * a listening server on a free port, links a client to it and sends a raw hello. The server's
 * recLinkAcion callback checks that hello to decide whether the link is kept. Tests then exchange
 * typed messages, serialized through ISer, in both directions and poll each side's receive queue.
 * The second test also checks that the linkLostAction callback fires when a link is refused and
 * when the peer closes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AsyncNet;
using Xunit;

public class AsyncNetTests
{
    class IntMsg : ISer
    {
        public int value;
        public ushort ser(BinaryWriter bw)
        {
            bw.Write(value);
            return (ushort)bw.BaseStream.Position;
        }
    }

    class EmptyMsg : ISer
    {
        public ushort ser(BinaryWriter bw)
        {
            return (ushort)bw.BaseStream.Position;
        }
    }

    /// <summary>
    /// Binding port 0 makes the operating system pick an unused port. The listener is then stopped,
    /// so the server can listen on that port.
    /// </summary>
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// Polls popRecMSG every 5 ms. The Assert fails the test if nothing is dequeued within 5
    /// seconds.
    /// </summary>
    static recvMSGData WaitMsg(AsyncNet.AsyncNet net)
    {
        recvMSGData rec;
        var end = DateTime.Now.AddSeconds(5);
        while (!net.popRecMSG(out rec))
        {
            Assert.True(DateTime.Now < end, "no message arrived");
            Thread.Sleep(5);
        }
        return rec;
    }

    /// <summary>
    /// The client link is awaited for up to 5 seconds before the hello is sent. The hello goes
    /// through the raw-bytes sendMSG overload, without a message type. The check callbacks in these
    /// tests read buff.bts[0], so the hello's first byte decides acceptance.
    /// </summary>
    static (AsyncNet.AsyncNet server, AsyncNet.AsyncNet client, IOContext link) Connect(Func<netReadBuff, IOContext, bool> check, byte[] hello, Action<object, string> clientLost = null)
    {
        var server = new AsyncNet.AsyncNet();
        server.recLinkAcion = check;
        int port = FreePort();
        server.startListen(port, "127.0.0.1");
        var client = new AsyncNet.AsyncNet();
        client.linkLostAction = clientLost;   // before the hello: a refusal may drop the link at once
        var linked = new ManualResetEventSlim();
        IOContext link = null;
        client.linkTo("127.0.0.1", port, (ioc, err) => { link = ioc; linked.Set(); });
        Assert.True(linked.Wait(5000));
        Assert.NotNull(link);
        client.sendMSG(link.socket, hello, 0, hello.Length);
        return (server, client, link);
    }

    [Fact]
    public void LinkCheckedByFirstBytesThenMessagesCrossBothWays()
    {
        IOContext serverSide = null;
        var accepted = new ManualResetEventSlim();
        // The hello's first byte is 7, so the check accepts the link. The check also captures the
        // server-side IOContext, which the server needs in order to reply on that socket.
        var (server, client, link) = Connect((buff, ioc) => { serverSide = ioc; accepted.Set(); return buff.bts[0] == 7; }, new byte[] { 7 });
        Assert.True(accepted.Wait(5000));

        client.sendMSG(link.socket, 3, new IntMsg { value = 12345 });
        recvMSGData rec = WaitMsg(server);
        Assert.Equal(3, rec.buff.msgType);
        Assert.Equal(12345, rec.buff.br.ReadInt32());
        server.endProcessRecMSG(rec.buff);

        server.sendMSG(serverSide.socket, 4, new IntMsg { value = -9 });
        rec = WaitMsg(client);
        Assert.Equal(4, rec.buff.msgType);
        Assert.Equal(-9, rec.buff.br.ReadInt32());

        // A message with no body is delivered, and the link carries the next one.
        server.sendMSG(serverSide.socket, 5, new EmptyMsg());
        server.sendMSG(serverSide.socket, 6, new IntMsg { value = 8 });
        Assert.Equal(5, WaitMsg(client).buff.msgType);
        rec = WaitMsg(client);
        Assert.Equal(6, rec.buff.msgType);
        Assert.Equal(8, rec.buff.br.ReadInt32());
        server.stopListen();
    }

    [Fact]
    public void RefusedLinkIsDroppedAndAClosedPeerRaisesLinkLost()
    {
        var refused = new ManualResetEventSlim();
        // The hello {1} fails the check, so the client's linkLostAction is expected to fire. That
        // sets the refused event.
        var (server, client, link) = Connect((buff, ioc) => buff.bts[0] == 7, new byte[] { 1 }, (session, info) => refused.Set());
        Assert.True(refused.Wait(5000));
        server.stopListen();

        string why = null;
        var lost = new ManualResetEventSlim();
        var accepted = new ManualResetEventSlim();
        (server, client, link) = Connect((buff, ioc) => { ioc.userSessionObj = "player"; accepted.Set(); return true; }, new byte[] { 7 });
        server.linkLostAction = (session, info) => { why = session + ":" + info; lost.Set(); };
        Assert.True(accepted.Wait(5000));
        client.sendMSG(link.socket, 3, new IntMsg { value = 1 });
        // Closing the client socket right after a send tests two things at once. The message sent
        // just before the close must still reach the server's queue, and the server must raise
        // linkLostAction.
        link.socket.Close();
        Assert.True(lost.Wait(5000));
        Assert.StartsWith("player:", why);
        Assert.Equal("player", WaitMsg(server).ioc.userSessionObj);   // a message still queued keeps the lost link's player
        server.stopListen();
    }
}
