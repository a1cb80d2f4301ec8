/*
 * Runs an AsyncNet server and client in one process on loopback: the client links, sends a
 * one-byte first message that the server's link callback checks, then sends a Hello as message
 * type 1, which the main thread polls from the server and prints.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using AsyncNet;

class Hello : ISer
{
    public string text;
    public ushort ser(BinaryWriter bw)
    {
        bw.Write(text);
        return (ushort)bw.BaseStream.Position;
    }
}

static class Program
{
    static void Main()
    {
        var server = new AsyncNet.AsyncNet();
        var accepted = new ManualResetEventSlim();
        // Keep a link whose first byte is 1.
        server.recLinkAcion = (first, link) => { accepted.Set(); return first.bts[0] == 1; };
        server.startListen(7788, "127.0.0.1");

        var client = new AsyncNet.AsyncNet();
        var linked = new ManualResetEventSlim();
        IOContext ioc = null;
        client.linkTo("127.0.0.1", 7788, (c, err) => { ioc = c; linked.Set(); });
        linked.Wait();
        client.sendMSG(ioc.socket, new byte[] { 1 }, 0, 1);
        // The typed message goes only after the server's link callback has run.
        accepted.Wait();
        client.sendMSG(ioc.socket, 1, new Hello { text = "hello from the client" });

        recvMSGData rec;
        while (!server.popRecMSG(out rec)) Thread.Sleep(5);
        Console.WriteLine("server received message " + rec.buff.msgType + ": " + rec.buff.br.ReadString());
        server.endProcessRecMSG(rec.buff);
        server.stopListen();
    }
}
