// Stand-in for a database-backed ABP repository: keeps the entities in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain.Repositories;

/// <summary>
/// A singleton, so one store serves the whole application; an IMultiTenant entity is shown only to
/// its own current tenant.
/// </summary>
public abstract class InMemoryRepository<TEntity, TKey> : IRepository<TEntity, TKey>, ISingletonDependency
    where TEntity : Entity<TKey>
{
    private readonly List<TEntity> _entities = new();

    /// <summary>
    /// The tenant whose entities are shown.
    /// </summary>
    protected ICurrentTenant CurrentTenant { get; } = new CurrentTenant();

    /// <inheritdoc />
    public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
    {
        Func<TEntity, bool> match = predicate.Compile();
        lock (_entities)
        {
            return Task.FromResult(_entities.Where(x => IsVisible(x) && match(x)).ToList());
        }
    }

    /// <inheritdoc />
    public async Task<TEntity?> GetAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return (await GetListAsync(predicate).ConfigureAwait(false)).FirstOrDefault();
    }

    /// <inheritdoc />
    public Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false)
    {
        lock (_entities)
        {
            _entities.Add(entity);
        }
        return Task.FromResult(entity);
    }

    /// <inheritdoc />
    public Task<TEntity> UpdateAsync(TEntity entity)
    {
        lock (_entities)
        {
            int index = _entities.FindIndex(x => IsVisible(x) && EqualityComparer<TKey>.Default.Equals(x.Id, entity.Id));
            if (index < 0) { throw new InvalidOperationException($"{typeof(TEntity).Name} {entity.Id} is not stored."); }
            _entities[index] = entity;
        }
        return Task.FromResult(entity);
    }

    private bool IsVisible(TEntity entity)
    {
        return entity is not IMultiTenant multiTenant || multiTenant.TenantId == CurrentTenant.Id;
    }
}
