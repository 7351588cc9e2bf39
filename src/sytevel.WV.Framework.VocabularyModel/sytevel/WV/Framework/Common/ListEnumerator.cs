/*
 * Enumerates a List<T> by index. A position starts at -1, moves one step forward on each MoveNext
 * and stops one past the last item. Reset goes back to before the first item.
 */
namespace sytevel.WV.Framework.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Walks a list by index, from before its first item to its last.
    /// </summary>
    public class ListEnumerator<T> : IEnumerator<T>
    {
        /// <summary>
        /// Held by reference, not copied, so items added or removed during a walk are seen by it.
        /// </summary>
        private List<T> list;
        /// <summary>
        /// -1 means before the first item, and list.Count means past the last.
        /// </summary>
        private int position = -1;

        public ListEnumerator(List<T> list)
        {
            this.list = list;
        }

        public T Current
        {
            get
            {
                // Before the first MoveNext, after the end, or after items were removed beneath
                // the position, there is no item to return.
                if (position < 0 || position >= list.Count)
                    throw new InvalidOperationException("The enumerator is not on an item.");
                return list[position];
            }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // The position stops at list.Count, so calls after the end keep returning false.
            // Example: two items give true, true, false, false.
            if (position < list.Count)
                position++;
            return position < list.Count;
        }

        public void Reset()
        {
            position = -1;
        }

        public void Dispose()
        {
        }
    }
}
