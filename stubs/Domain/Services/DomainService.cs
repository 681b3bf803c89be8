// Stand-in for ABP's Volo.Abp.Domain.Services.DomainService.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Guids;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain.Services;

/// <summary>
/// Base of domain services; registered by convention as transient.
/// </summary>
public abstract class DomainService : ITransientDependency
{
    /// <summary>
    /// Creates Ids for new entities.
    /// </summary>
    protected IGuidGenerator GuidGenerator { get; } = new SequentialGuidGenerator();

    /// <summary>
    /// The tenant that the service acts for.
    /// </summary>
    protected ICurrentTenant CurrentTenant { get; } = new CurrentTenant();
}
