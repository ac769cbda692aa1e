// Stand-in for the GameSparks SDK: GSEnumerable, the typed list views that responses give out.
using System;
using System.Collections;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public class GSEnumerable<T> : IEnumerable<T>
    {
        readonly List<T> _items;

        public GSEnumerable(IEnumerable<T> items)
        {
            _items = items == null ? new List<T>() : new List<T>(items);
        }

        /// <summary>Wraps each object of a list of JSON objects with make.</summary>
        public GSEnumerable(IList<GSData> data, Func<GSData, T> make)
        {
            _items = new List<T>();
            if (data == null) return;
            foreach (GSData item in data) _items.Add(make(item));
        }

        public int Count { get { return _items.Count; } }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
