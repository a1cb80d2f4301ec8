/*
 * Hands out integer IDs, reusing released ones in FIFO order before counting upward from start.
 */
using System.Collections.Generic;

namespace EX {
	public class UniqueIDPool {

		public int curid;

		readonly int start;

		public Queue<int> freeList = new Queue<int>();

		private UniqueIDPool(){
		}

		public UniqueIDPool(int start =0) {
			this.curid = this.start = start;

		}

		public int popGUID() {

			int id;
			if (this.freeList.Count > 0) {
				id =this.freeList.Dequeue ();
			} else {
				id=this.curid++;
			}
			return id;
		}

		public void pushGUID(int id) {
			this.freeList.Enqueue (id);
		}


		public int count {
			get {
				// Counts IDs still out: with start 0, three pops and one push give 3 - 0 - 1 = 2.
				return this.curid - this.start - this.freeList.Count;
			}
		}
	}
}
