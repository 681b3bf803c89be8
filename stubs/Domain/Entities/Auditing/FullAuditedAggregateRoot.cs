// Stand-in for ABP's Volo.Abp.Domain.Entities.Auditing.FullAuditedAggregateRoot<TKey>.
namespace Volo.Abp.Domain.Entities.Auditing;

/// <summary>
/// An aggregate root that is soft-deleted rather than removed.
/// </summary>
public abstract class FullAuditedAggregateRoot<TKey> : Entity<TKey>, ISoftDelete
{
    /// <summary>
    /// True once the entity is deleted.
    /// </summary>
    public virtual bool IsDeleted { get; set; }

    /// <summary>
    /// For the ORM; leaves Id at its default.
    /// </summary>
    protected FullAuditedAggregateRoot()
    {
    }

    /// <summary>
    /// Creates the aggregate with the given Id.
    /// </summary>
    protected FullAuditedAggregateRoot(TKey id) : base(id)
    {
    }
}
