/*
 * Generic storage contract: list all items or those matching an expression, and add, update,
 * delete, clear and count them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DockerClient.Core.Repository
{
    public interface IRepository<T>
    {
        IEnumerable<T> Items(Expression<Func<T, bool>> where);
        IEnumerable<T> Items();
        void AddItem(T item);
        void Update(T item);
        void Delete(T item);
        void ClearAll();
        int Count();
    }

}
