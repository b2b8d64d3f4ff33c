/*
 * Defines the per-entity table contract. ITable<T> adds id lookup, insert, update, flush and
 * delete to IUaQueryable<T>, so a table can be filtered, counted and paged directly.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PowerShellUniversal
{
    public interface ITable<T> : IUaQueryable<T> where T : IModel
    {
        IEnumerable<T> Get();
        T Get(long id);
        T Insert(T item);
        void Delete(T item);
        /// <summary>
        /// DeleteRange gets a function choosing rows from a System.Linq.IQueryable&lt;T&gt;, while
        /// Query chooses from the narrower IUaQueryable&lt;T&gt;.
        /// </summary>
        void DeleteRange(Func<System.Linq.IQueryable<T>, IEnumerable<T>> query);
        void Update(T item);
        void Flush(T item);

        IDisposableQueryable<T> NewQuery();
        IEnumerable<T> Query(Func<IUaQueryable<T>, IEnumerable<T>> query);
    }

    public interface IUaQueryable<T>
    {
        int Count();
        bool Exists();
        bool Exists(Expression<Func<T, bool>> predicate);
        T First();
        T FirstOrDefault();
        T[] ToArray();
        IEnumerable<T> ToEnumerable();
        List<T> ToList();
        IDisposableQueryable<T> Where(Expression<Func<T, bool>> predicate);
        IDisposableQueryable<T> Include<K>(Expression<Func<T, K>> dbref);
        IEnumerable<T> Page<K>(Expression<Func<T, K>> orderBy, OrderDirection orderDirection, int skip, int take);
    }
}
