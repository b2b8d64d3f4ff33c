using System.Collections.Generic;
using System.Linq;

namespace UniversalDashboard.Utilities
{
    /// <summary>
    /// The average of the last few values handed to it.
    /// </summary>
    public class MovingAverage
    {
        private readonly Queue<long> _values = new Queue<long>();
        private readonly int _size;

        public MovingAverage(int size)
        {
            _size = size;
        }

        public double NextValue(long value)
        {
            // The lock keeps enqueue, trim and average from interleaving between callers.
            lock (_values)
            {
                _values.Enqueue(value);
                // Keeps at most size values. With size 3, the values 1, 2, 3, 4 give (2+3+4)/3 =
                // 3. With size zero or less the queue is empty after trimming, and Average throws.
                if (_values.Count > _size)
                {
                    _values.Dequeue();
                }

                return _values.Average();
            }
        }
    }
}
