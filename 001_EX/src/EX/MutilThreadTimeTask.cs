/*
 * Runs delayed callbacks on one background thread. Events sit in a sorted dictionary keyed by
 * their due time in milliseconds. The static constructor starts the thread on first use of the
 * class; the thread polls every 2 ms, removes the earliest event once it is due, and runs it
 * outside the lock. Events therefore run one at a time, in due order, on that thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace EX
{

    public abstract class TimeEventFunc
    {
        /// <summary>
        /// inserttime and aftertime are both in milliseconds, and their sum is the event's due
        /// time.
        /// </summary>
        public long inserttime;  //插入的绝对时间
        public long aftertime;  //经过的时间

        public abstract void dofunc();
    }

    public class NormalEventFunc : TimeEventFunc
    {
        public Action func;

        public NormalEventFunc(Action func, float delaySecond)
        {
            this.func = func;
            // The delay is converted to whole milliseconds; for example, 1.5 seconds becomes 1500.
            this.aftertime = (long)(delaySecond * 1000f);
        }

        public override void dofunc()
        {
            func();
        }
    }

    public class ParamEventFunc<T> : TimeEventFunc
    {
        public Action<T> func;
        public T obj;

        public ParamEventFunc(Action<T> func, T obj, float delaySecond)
        {
            this.func = func;
            this.obj = obj;
            this.aftertime = (long)(delaySecond * 1000f);
        }

        public override void dofunc()
        {
            func(obj);
        }
    }

    public sealed class MutilThreadTimeTask
    {


        public static bool eventrunging = false;

        public static SortedDictionary<long, TimeEventFunc> eventlist = new SortedDictionary<long, TimeEventFunc>();



        public static void stop()
        {
            // The thread exits at its next loop check, and events still queued stay in the list.
            eventrunging = false;
        }


        public static void start()
        {
            eventrunging = true;
            // Marked as background, so the thread does not keep the process alive.
            new Thread(timethread) { IsBackground = true }.Start();
        }


        public static void timethread()
        {
            TimeEventFunc te = null;
            while (eventrunging)
            {
                te = null;
                lock (eventlist)
                {
                    if (eventlist.Count > 0)
                    {
                        // The sorted dictionary's first entry is the earliest key.
                        KeyValuePair<long, TimeEventFunc> kv = eventlist.First();

                        // Ticks divided by 10000 gives milliseconds; an event runs only once its
                        // key is strictly earlier than now.
                        if (kv.Key < (DateTime.Now.Ticks / 10000))
                        {
                            te = kv.Value;
                            eventlist.Remove(kv.Key);
                        }
                        else
                        {
                            te = null;
                        }
                    }

                }

                if (te != null)
                {
                    // Runs outside the lock, so a callback can add new events; a slow callback
                    // delays every later event.
                    te.dofunc();

                }
                else
                {
                    Thread.Sleep(2);
                }
            }
        }

        static MutilThreadTimeTask()
        {
            start();
        }

        //操作函数

        public static void addEvent(TimeEventFunc te)
        {
            // inserttime is overwritten with the current time, while the aftertime the caller set
            // is kept.
            te.inserttime = DateTime.Now.Ticks / 10000;

            lock (eventlist)
            {
                long key = te.inserttime + te.aftertime;
                // Keys must be unique, so an event due in the same millisecond as another is moved
                // 1 ms later; two events due at 5000 get keys 5000 and 5001.
                while (eventlist.ContainsKey(key))
                {
                    key++;
                }
                eventlist.Add(key, te);
            }
        }

        public static void addEvent(Action ac, float delaySecond)
        {
            NormalEventFunc te = new NormalEventFunc(ac, delaySecond);
            te.inserttime = DateTime.Now.Ticks / 10000;

            lock (eventlist)
            {
                long key = te.inserttime + te.aftertime;
                while (eventlist.ContainsKey(key))
                {
                    key++;
                }
                eventlist.Add(key, te);
            }
        }

        public static void addEvent<T>(Action<T> ac, T obj, float delaySecond)
        {
            ParamEventFunc<T> te = new ParamEventFunc<T>(ac, obj, delaySecond);
            te.inserttime = DateTime.Now.Ticks / 10000;

            lock (eventlist)
            {
                long key = te.inserttime + te.aftertime;
                while (eventlist.ContainsKey(key))
                {
                    key++;
                }
                eventlist.Add(key, te);
            }
        }
    }
}
