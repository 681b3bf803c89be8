using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Family.Baby;

/// <summary>
/// 宝宝仓储
/// </summary>
public interface IBabysRepository : IRepository<Babys, Guid>
{
}
