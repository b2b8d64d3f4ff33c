using System;

namespace PowerShellUniversal
{
    /// <summary>
    /// A query that Where, Include and NewQuery hand back; disposing it ends the query.
    /// </summary>
    public interface IDisposableQueryable<T> : IUaQueryable<T>, IDisposable
    {
    }
}
