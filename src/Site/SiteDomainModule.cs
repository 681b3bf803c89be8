using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site;

/// <summary>
/// The site domain module, which holds the region store.
/// </summary>
public class SiteDomainModule : AbpModule
{
}
