// Stand-in for ABP's Volo.Abp.MultiTenancy ICurrentTenant and its AsyncLocal-backed implementation.
using System;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

/// <summary>
/// The tenant that the running code acts for.
/// </summary>
public interface ICurrentTenant
{
    /// <summary>
    /// The current tenant's Id; null is the host.
    /// </summary>
    Guid? Id { get; }

    /// <summary>
    /// Makes the given tenant current until the result is disposed.
    /// </summary>
    IDisposable Change(Guid? id);
}

/// <summary>
/// Keeps the current tenant in an AsyncLocal shared by every instance, so it flows with the async call.
/// </summary>
public class CurrentTenant : ICurrentTenant, ISingletonDependency
{
    private static readonly AsyncLocal<Guid?> _currentId = new();

    /// <inheritdoc />
    public Guid? Id => _currentId.Value;

    /// <inheritdoc />
    public IDisposable Change(Guid? id)
    {
        Guid? parentId = _currentId.Value;
        _currentId.Value = id;
        return new DisposeAction(() => _currentId.Value = parentId);
    }
}
