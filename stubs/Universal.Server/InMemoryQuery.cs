// Part of the stand-in database plug-in: a query over the rows of an in-memory table, run with LINQ
// each time it is read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PowerShellUniversal;

namespace Universal.Server
{
    public class InMemoryQuery<T> : IDisposableQueryable<T>
    {
        private readonly Func<IEnumerable<T>> _rows;

        public InMemoryQuery(Func<IEnumerable<T>> rows)
        {
            _rows = rows;
        }

        public int Count()
        {
            return _rows().Count();
        }

        public bool Exists()
        {
            return _rows().Any();
        }

        public bool Exists(Expression<Func<T, bool>> predicate)
        {
            return _rows().Any(predicate.Compile());
        }

        public T First()
        {
            return _rows().First();
        }

        public T FirstOrDefault()
        {
            return _rows().FirstOrDefault();
        }

        public T[] ToArray()
        {
            return _rows().ToArray();
        }

        public IEnumerable<T> ToEnumerable()
        {
            return _rows().ToList();
        }

        public List<T> ToList()
        {
            return _rows().ToList();
        }

        public IDisposableQueryable<T> Where(Expression<Func<T, bool>> predicate)
        {
            var filter = predicate.Compile();
            return new InMemoryQuery<T>(() => _rows().Where(filter));
        }

        /// <summary>
        /// Rows keep their references, so there is nothing more to load.
        /// </summary>
        public IDisposableQueryable<T> Include<K>(Expression<Func<T, K>> dbref)
        {
            return new InMemoryQuery<T>(_rows);
        }

        public IEnumerable<T> Page<K>(Expression<Func<T, K>> orderBy, OrderDirection orderDirection, int skip, int take)
        {
            var key = orderBy.Compile();
            var ordered = orderDirection == OrderDirection.Ascending ? _rows().OrderBy(key) : _rows().OrderByDescending(key);
            return ordered.Skip(skip).Take(take).ToList();
        }

        public void Dispose()
        {
        }
    }
}
