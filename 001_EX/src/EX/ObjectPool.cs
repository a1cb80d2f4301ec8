/*
 * Caches up to maxCount objects in a queue and creates new ones through createFunc when the queue
 * is empty. pop and push take no lock; safepop and safepush wrap them in a lock on the queue for
 * use from several threads.
 */
using System;
using System.Collections.Generic;

//线程安全
namespace EX
{
    public class ObjectPool<T>
    {
        Func<T> createFunc;
        Action<T> destoryfunc;
        Action<T> realease;
        int maxCount;

        Queue<T> objs = new Queue<T>();
        public ObjectPool(Func<T> createfunc, Action<T> destoryfunc, Action<T> pushFunc, int maxCount)
        {
            createFunc = createfunc;
            this.destoryfunc = destoryfunc;
            this.realease = pushFunc;
            this.maxCount = maxCount;
        }

        public T pop()
        {
            if (objs.Count > 0)  //并发安全  一定有
            {
                return objs.Dequeue();
            }

            return createFunc();
        }

        public void push(T obj)
        {
            // Below the cap, the release callback prepares the object before it is cached; at the
            // cap, the object goes to the destroy callback instead and is not kept.
            if (objs.Count < maxCount)
            {
                if (realease != null)
                {
                    realease(obj);
                }
                objs.Enqueue(obj);
            }
            else
            {
                if (destoryfunc != null)
                {
                    destoryfunc(obj);
                }
            }
        }

        public T safepop()
        {
            lock (objs)
            {
                return pop();
            }
        }

        public void safepush(T obj)
        {
            lock (objs)
            {
                push(obj);
            }
        }

        public void destory()
        {
            // Runs the destroy callback on each cached object without removing it from the queue.
            foreach (T item in objs)
            {
                destoryfunc(item);
            }
        }
    }
}
