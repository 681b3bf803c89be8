// Stand-in for ABP's Volo.Abp.Domain.Entities.Entity and Entity<TKey>.
namespace Volo.Abp.Domain.Entities;

/// <summary>
/// An entity whose key the subclass names.
/// </summary>
public abstract class Entity
{
    /// <summary>
    /// The values that make up this entity's key.
    /// </summary>
    public abstract object[] GetKeys();
}

/// <summary>
/// An entity keyed by a single Id.
/// </summary>
public abstract class Entity<TKey> : Entity
{
    /// <summary>
    /// The entity's key.
    /// </summary>
    public virtual TKey Id { get; protected set; } = default!;

    /// <summary>
    /// For the ORM; leaves Id at its default.
    /// </summary>
    protected Entity()
    {
    }

    /// <summary>
    /// Creates the entity with the given Id.
    /// </summary>
    protected Entity(TKey id)
    {
        Id = id;
    }

    /// <summary>
    /// The key is the Id alone.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[] { Id! };
    }
}
