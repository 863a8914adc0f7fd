/*
 * Generic IRepository over one LiteDB collection per entity type. The collection comes from a
 * shared RepositoryConnection, which owns the database.
 */
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DockerClient.Core.Repository
{
    public class LiteDBRepository<T> : IRepository<T>, IDisposable where T : IKey
    {
        readonly RepositoryConnection _connection;

        /// <summary>
        /// Fetched on each access; by default LiteDB names the collection after T.
        /// </summary>
        private ILiteCollection<T> Collection
        {
            get
            {
                return _connection._base.GetCollection<T>();
            }
        }

        public LiteDBRepository(RepositoryConnection connection)
        {
            _connection = connection;
        }

        public IEnumerable<T> Items(Expression<Func<T, bool>> where)
        {
            // ToList materializes the results, so callers get a detached list rather than an open
            // query.
            return Collection.Query().Where(where).ToList();
        }

        public IEnumerable<T> Items()
        {
            return Collection.Query().ToList();
        }

        public void AddItem(T item)
        {
            Collection.Insert(item);
        }

        public void Update(T item)
        {
            Collection.Update(item);
        }

        public void ClearAll()
        {
            Collection.DeleteAll();
        }

        public int Count()
        {
            return Collection.Count();
        }

        /// <summary>
        /// Empty because the LiteDatabase belongs to RepositoryConnection, not to this repository.
        /// </summary>
        public void Dispose()
        {
        }

        public void Delete(T item)
        {
            // Matches only by Id, so any object carrying the stored Id removes that record.
            Collection.DeleteMany(y => y.Id == item.Id);
        }
    }
}
