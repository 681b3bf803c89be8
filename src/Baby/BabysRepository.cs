// Stand-in for the database-backed baby repository: the in-memory store from stubs/.
using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Family.Baby;

/// <summary>
/// 宝宝仓储, served by convention as IBabysRepository.
/// </summary>
public class BabysRepository : InMemoryRepository<Babys, Guid>, IBabysRepository
{
}
