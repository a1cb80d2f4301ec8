/*
 * Stores values under integer ids taken from a UniqueIDPool and returned to it on removal for
 * reuse. AutoKeyArray keeps the values in an array indexed by id and grows it when needed.
 * SyncKeyedContainer keeps them in a dictionary and runs add, remove, get and count under one
 * lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EX
{
    public class AutoKeyArray<T> : IEnumerable
    {
        T[] values;

        private AutoKeyArray()
        {
        }

        UniqueIDPool freeguid = new UniqueIDPool(0);
        public AutoKeyArray(int capture)
        {
            values = new T[capture];
        }

        /// <summary>
        /// Grows by one doubling when the id is past the end; for example, capacity 4 and id 4 give
        /// 8 slots, with the old values copied over.
        /// </summary>
        public int add(T t)
        {
            int id = freeguid.popGUID();
            if (values.Length <= id)
            {
                T[] old = values;
                values = new T[old.Length * 2];
                Array.Copy(old, values, old.Length);
            }

            values[id] = t;

            return id;
        }

        public void remove(int id)
        {
            // The slot is cleared to default before its id goes back to the pool.
            values[id] = default(T);
            freeguid.pushGUID(id);
        }

        public T get(int id)
        {
            return values[id];
        }

        /// <summary>
        /// Comes from the id pool, not from counting the slots.
        /// </summary>
        public int count
        {
            get { return freeguid.count; }
        }

        public int capacity
        {
            get { return values.Length; }
        }

        /// <summary>
        /// Enumerates every slot up to capacity, including empty slots that hold default.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }

    public class SyncKeyedContainer<T> : IEnumerable
    {
        Dictionary<int, T> values;
        object locker = new object();
        UniqueIDPool guid = new UniqueIDPool(0);

        private SyncKeyedContainer()
        {
        }

        public SyncKeyedContainer(int capture)
        {
            lock (locker)
            {
                values = new Dictionary<int, T>();
            }
        }

        public int add(T t)
        {
            lock (locker)
            {
                int id = guid.popGUID();
                values.Add(id, t);
                return id;
            }
        }

        /// <summary>
        /// Throws when the id is not present; an id goes back to the pool only when its entry was
        /// actually removed.
        /// </summary>
        public void remove(int id)
        {
            lock (locker)
            {
                if (values.Remove(id))
                {
                    guid.pushGUID(id);
                }else
                {
                    throw new Exception("not fined item");
                }
            }
        }

        /// <summary>
        /// Returns default for an unknown id instead of throwing.
        /// </summary>
        public T get(int id)
        {
            lock (locker)
            {
                T t;
                values.TryGetValue(id, out t);
                return t;
            }
        }

        public int count()
        {
            lock (locker)
            {
                return guid.count;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}
