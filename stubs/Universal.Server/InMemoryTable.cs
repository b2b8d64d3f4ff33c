// Part of the stand-in database plug-in: a table whose rows live in a list. Reads hand out copies, as
// a database does, so a caller that changes a row it read changes nothing stored until it calls Update.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using PowerShellUniversal;

namespace Universal.Server
{
    public class InMemoryTable<T> : InMemoryQuery<T>, ITable<T> where T : IModel
    {
        private readonly List<T> _items;

        public InMemoryTable() : this(new List<T>())
        {
        }

        private InMemoryTable(List<T> items) : base(() => Copy(items))
        {
            _items = items;
        }

        private static IEnumerable<T> Copy(List<T> items)
        {
            lock (items)
            {
                return items.Select(m => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(m))).ToList();
            }
        }

        public IEnumerable<T> Get()
        {
            return ToList();
        }

        public T Get(long id)
        {
            return Where(m => m.Id == id).FirstOrDefault();
        }

        public T Insert(T item)
        {
            lock (_items)
            {
                if (item.Id == 0)
                {
                    item.Id = _items.Count == 0 ? 1 : _items.Max(m => m.Id) + 1;
                }

                _items.Add(item);
                return item;
            }
        }

        public void Delete(T item)
        {
            lock (_items)
            {
                _items.RemoveAll(m => m.Id == item.Id);
            }
        }

        public void DeleteRange(Func<IQueryable<T>, IEnumerable<T>> query)
        {
            foreach (var item in query(ToList().AsQueryable()).ToList())
            {
                Delete(item);
            }
        }

        public void Update(T item)
        {
            lock (_items)
            {
                var index = _items.FindIndex(m => m.Id == item.Id);
                if (index >= 0)
                {
                    _items[index] = item;
                }
            }
        }

        public void Flush(T item)
        {
            Update(item);
        }

        public IDisposableQueryable<T> NewQuery()
        {
            return Where(m => true);
        }

        public IEnumerable<T> Query(Func<IUaQueryable<T>, IEnumerable<T>> query)
        {
            return query(this).ToList();
        }
    }
}
