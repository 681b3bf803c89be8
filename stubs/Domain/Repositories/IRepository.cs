// Stand-in for ABP's Volo.Abp.Domain.Repositories.IRepository<TEntity, TKey>.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

/// <summary>
/// Stores and queries the entities of one type.
/// </summary>
public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    /// <summary>
    /// The entities that match the predicate.
    /// </summary>
    Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// The first entity that matches the predicate, or null when none does.
    /// </summary>
    Task<TEntity?> GetAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Adds the entity; autoSave asks for it to be saved at once rather than with the unit of work.
    /// </summary>
    Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false);

    /// <summary>
    /// Replaces the stored entity that has the same Id.
    /// </summary>
    Task<TEntity> UpdateAsync(TEntity entity);
}
