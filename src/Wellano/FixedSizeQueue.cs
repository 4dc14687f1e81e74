/*
 * Keeps only the most recent items up to a capacity, which defaults to 50. Enqueuing into a full
 * queue drops the oldest item first. The items live in an inner list, and the indexer and Count
 * read that list and a separate counter rather than the inherited List storage.
 */
using System.Collections.Generic;

namespace Wellano
{
    public class FixedSizeQueue<T> : List<T>
    {
        private int size = 50;
        private List<T> queue;
        private int count;

        public T this[int i]
        {
            get => queue[i];
        }

        public int Count
        {
            get => count;
        }

        /// <summary>
        /// 生成します.
        /// </summary>
        public FixedSizeQueue()
        {
            queue = new List<T>();
            count = 0;
        }

        /// <summary>
        /// 要素数を指定し生成します.
        /// </summary>
        /// <param name="size">要素数.</param>
        public FixedSizeQueue(int size)
        {
            queue = new List<T>();
            count = 0;
            this.size = size;
        }

        /// <summary>
        /// 要素数を変更します.
        /// </summary>
        /// <param name="value">要素数.</param>
        public int Size {
            get => size;
            set
            {
                // Changing the capacity discards every stored item, even when the capacity grows.
                queue.Clear();
                count = 0;
                size = value;
            }
        }

        /// <summary>
        /// 末尾に要素を追加します.
        /// </summary>
        /// <param name="obj">要素.</param>
        public void Enqueue(T obj)
        {
            // Items are removed from the front until there is room. For example, with size 3
            // holding A, B, C, enqueuing D leaves B, C, D.
            while (queue.Count >= size)
            {
                queue.RemoveAt(0);
                count--;
            }
            queue.Add(obj);
            count++;
        }
    }
}
