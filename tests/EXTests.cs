/*
 * Exercises the EX utility library with xUnit facts: a binary table loader fed by a temp file, a
 * timed-call worker, an object pool, id pools and keyed containers, a priority queue, string,
 * random and math extensions, a colored console writer, and queue and directory helpers. Each fact
 * builds its own inputs and asserts only observable results. The loader and timer facts block on a
 * wait handle bounded at 5 seconds, because their callbacks arrive off the test thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using EX;
using Xunit;

public class EXTests
{
    public class Row
    {
        public int id;
        public string name;
        public int getKey() { return id; }
        /// <summary>
        /// Reads an Int32 then a string per record, the same order the first fact writes them, so
        /// writer and reader must stay in step.
        /// </summary>
        public static Row read(BinaryReader br)
        {
            return new Row { id = BanarySerialize.derserInt32(br), name = BanarySerialize.derserString(br) };
        }
    }

    [Fact]
    public void BinaryTableLoadsIntoKeyedDictionary()
    {
        string file = Path.GetTempFileName();
        // BinaryWriter writes each string length-prefixed in the encoding given here, UTF-16.
        using (var bw = new BinaryWriter(File.Create(file), Encoding.Unicode))
        {
            bw.Write(5); bw.Write("five");
            bw.Write(9); bw.Write("nine");
        }
        var done = new ManualResetEventSlim();
        // The completion callback sets the event, and the asserts below run only after it fires or
        // the wait fails.
        var loader = new BanarySerFileLoader<int, Row>(file, new byte[1024], Row.read, l => done.Set());
        Assert.True(done.Wait(5000));
        Assert.True(loader.hasloaded);
        Assert.Equal("nine", loader.get(9).name);
        var names = new List<string>();
        foreach (Row r in loader) names.Add(r.name);
        // Enumeration is expected to yield rows in file order: key 5 before key 9.
        Assert.Equal(new[] { "five", "nine" }, names);
    }

    [Fact]
    public void TimedCallsRunOnTheWorkerInDueOrder()
    {
        var order = new List<string>();
        var done = new CountdownEvent(2);
        bool background = false;
        // Registered first but due later (0.2 s against 0.05 s), so the expected order follows due
        // time, not registration order.
        MutilThreadTimeTask.addEvent(() => { lock (order) order.Add("late"); background = Thread.CurrentThread.IsBackground; done.Signal(); }, 0.2f);
        MutilThreadTimeTask.addEvent<string>(s => { lock (order) order.Add(s); done.Signal(); }, "early", 0.05f);
        Assert.True(done.Wait(5000));
        Assert.Equal(new[] { "early", "late" }, order);
        Assert.True(background);   // the worker does not keep a finished program running
    }

    [Fact]
    public void ObjectPoolKeepsUpToMaxAndDestroysTheRest()
    {
        int created = 0, released = 0, destroyed = 0;
        // Max kept is 1: two pops create 2 objects, returning a is kept (released 1), returning b
        // overflows (destroyed 1), and the next pop hands a back.
        var pool = new ObjectPool<object>(() => { created++; return new object(); }, o => destroyed++, o => released++, 1);
        object a = pool.safepop(), b = pool.pop();
        pool.safepush(a);
        pool.push(b);
        Assert.Equal((2, 1, 1), (created, released, destroyed));
        Assert.Same(a, pool.pop());
    }

    [Fact]
    public void KeyedContainersReuseFreedIds()
    {
        // count tracks ids out: two popped minus one returned gives 1, and the returned id is
        // reused; for the pool starting at 10, pop, push, pop, pop gives 2.
        var ids = new UniqueIDPool(0);
        int first = ids.popGUID();
        ids.popGUID();
        ids.pushGUID(first);
        Assert.Equal(1, ids.count);
        Assert.Equal(first, ids.popGUID());
        var above = new UniqueIDPool(10);
        above.pushGUID(above.popGUID());
        above.popGUID();
        above.popGUID();
        Assert.Equal(2, above.count);

        // Capacity 1 grows to 2 on the second add; removing key 0 frees it for the next add while
        // b's entry stays put.
        var arr = new AutoKeyArray<string>(1);
        arr.add("a");
        int b = arr.add("b");
        Assert.Equal(2, arr.capacity);
        arr.remove(0);
        Assert.Equal(0, arr.add("c"));
        Assert.Equal("b", arr.get(b));

        var box = new SyncKeyedContainer<string>(4);
        int k = box.add("x");
        Assert.Null(box.get(k + 1));
        box.remove(k);
        // Assert.Throws needs the exact type Exception, so a second remove of the same key must
        // throw that type.
        Assert.Throws<Exception>(() => box.remove(k));
        Assert.Equal(0, box.count());
    }

    [Fact]
    public void PriorityQueueDrainsLowestIndexFirst()
    {
        var q = new PriorityQueue<string>(3);
        q.push("low", 2);
        q.push("high", 0);
        q.push("mid", 1);
        Assert.Equal("high", q.pop());
        Assert.Equal("mid", q.pop());
        Assert.Equal("low", q.pop());
        Assert.Null(q.pop());
    }

    [Fact]
    public void StringJoinerAndRandomAndMathHelpers()
    {
        StringJoiner sj = "a";
        sj = sj + 1 + 2.5f + "b";
        Assert.Equal("a12.5b", (string)sj);

        var rnd = new Random(1);
        string digits = rnd.getRandomDigitStr(2000);
        Assert.Equal(2000, digits.Length);
        for (char c = '0'; c <= '9'; c++) Assert.Contains(c, digits);
        float f = rnd.range(1f, 2f);
        Assert.InRange(f, 1f, 2f);
        Assert.Equal(0, rnd.getPersent100(100, 0, 0));
        Assert.Equal(1, rnd.getPersent100(0, 100, 0));
        Assert.Equal(2, rnd.getPersent100(0, 0, 100));
        Assert.True(rnd.getPersent100(100));
        Assert.Equal(3 * 4 - 1, rnd.getRandomstr(4).Length);

        // 121 matches 100 raised by 10% twice (100 × 1.1 × 1.1), and 16 matches 10 plus 3 added
        // twice.
        Assert.Equal(121, MathEX.accMul(100, 0.1f, 2));
        Assert.Equal(16, MathEX.accPlus(10, 3, 2));
    }

    [Fact]
    public void ColorConsoleWritesTheLine()
    {
        var old = Console.Out;
        var sw = new StringWriter();
        Console.SetOut(sw);
        try { ColorConsole.writeLine("hello", ConsoleColor.Green); }
        finally { Console.SetOut(old); }
        Assert.Equal("hello" + Environment.NewLine, sw.ToString());
    }

    [Fact]
    public void QueueAndDirectoryHelpers()
    {
        var q = new Queue<int>();
        q.safeEnque(4);
        Assert.True(q.safeDeque(out int v));
        Assert.Equal(4, v);
        Assert.False(q.safeDeque(out v));
        // The out overload reports empty as false; the parameterless one throws on an empty queue.
        Assert.Throws<InvalidOperationException>(() => q.safeDeque());

        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string from = Path.Combine(root, "from"), to = Path.Combine(root, "to");
        Directory.CreateDirectory(Path.Combine(from, "sub", "deep"));
        File.WriteAllText(Path.Combine(from, "a.txt"), "a");
        File.WriteAllText(Path.Combine(from, "sub", "b.txt"), "b");
        File.WriteAllText(Path.Combine(from, "sub", "deep", "c.txt"), "c");
        // 3 counts the files copied across all nesting levels; a missing source yields -999999.
        Assert.Equal(3, IOExtern.CopyDir(from, to));
        Assert.Equal(-999999, IOExtern.CopyDir(Path.Combine(root, "none"), to + "2"));

        string moved = Path.Combine(root, "moved");
        IOExtern.MoveDir(to, moved);
        Assert.False(Directory.Exists(to));
        Assert.Equal("c", File.ReadAllText(Path.Combine(moved, "sub", "deep", "c.txt")));

        // Expected to remove only top-level files, leaving files in subfolders.
        IOExtern.clearDir(moved);
        Assert.False(File.Exists(Path.Combine(moved, "a.txt")));
        Assert.True(File.Exists(Path.Combine(moved, "sub", "b.txt")));
        Directory.Delete(root, true);
    }
}
