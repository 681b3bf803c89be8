/*
 * Declares the ABP module, loading the DDD domain, shared and Site domain modules first.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using QuaviNia.XTime.Site;

namespace QuaviNia.XTime.Family;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(FamilyDomainSharedModule),
    typeof(SiteDomainModule)
)]
public class FamilyDomainModule : AbpModule
{
}
