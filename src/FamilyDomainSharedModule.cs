using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Family;

/// <summary>
/// The Family module's shared layer.
/// </summary>
public class FamilyDomainSharedModule : AbpModule
{
}
