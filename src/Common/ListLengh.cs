using System.Collections.Generic;

namespace SensorSPTools.Common
{
    /// <summary>
    /// A list that keeps only its last entries: adding past the length drops the oldest.
    /// </summary>
    public class ListLengh<T> : List<T>
    {
        private readonly int length;

        public ListLengh(int length)
        {
            this.length = length;
        }

        public new void Add(T item)
        {
            base.Add(item);
            while (Count > length)
            {
                RemoveAt(0);
            }
        }
    }
}
