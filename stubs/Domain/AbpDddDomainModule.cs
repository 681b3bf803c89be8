// Stand-in for ABP's Volo.Abp.Ddd.Domain module: loading it registers the stand-ins in this folder.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain;

/// <summary>
/// The domain-driven design module that domain modules depend on.
/// </summary>
public class AbpDddDomainModule : AbpModule
{
}
