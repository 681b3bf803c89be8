// Stand-in for the database-backed region repository: the in-memory store from stubs/.
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Site.Common;

/// <summary>
/// 地区仓储, served by convention as IRegionsRepository.
/// </summary>
public class RegionsRepository : InMemoryRepository<Regions, int>, IRegionsRepository
{
}
