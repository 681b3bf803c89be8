// Stand-in for ABP's Volo.Abp.MultiTenancy.IMultiTenant.
using System;

namespace Volo.Abp.MultiTenancy;

/// <summary>
/// An entity that belongs to one tenant; null is the host.
/// </summary>
public interface IMultiTenant
{
    /// <summary>
    /// The tenant that owns the entity.
    /// </summary>
    Guid? TenantId { get; }
}
