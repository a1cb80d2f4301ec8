/*
 * Keeps one FIFO queue per priority level behind a single lock. Pop scans from index 0 upward, so
 * lower indices are served first.
 */
using System.Collections.Generic;


namespace EX { 
	public class PriorityQueue<T> {

		private Queue<T>[] queueList;

		private PriorityQueue() {
		}


		public PriorityQueue(int prioritynumber) {
			queueList = new Queue<T>[prioritynumber];

			for (int i = 0; i < queueList.Length; i++) {
				queueList[i] = new Queue<T>();
			}
		}

		public T pop() {
			lock(queueList) {
				for (int i = 0; i < queueList.Length; i++) {
					if (queueList[i].Count > 0) {
						return queueList[i].Dequeue();
					}
				}
			}
			// Reached only when every level is empty.
			return default(T);
		}

		public void push(T t, int priority) {
			lock(queueList) {
				// Priority must lie in 0..prioritynumber-1 or indexing throws.
				queueList[priority].Enqueue(t);
			}
		}
	}

}
