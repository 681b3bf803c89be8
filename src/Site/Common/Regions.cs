using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Common;

/// <summary>
/// 地区: a province, city or county, linked to the region above it by ParentId.
/// </summary>
public class Regions : Entity<int>
{
    /// <summary>
    /// 上级Id
    /// </summary>
    public int ParentId { get; private set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// parentId is the Id of the region above; a province has none above it.
    /// </summary>
    public Regions(int id, int parentId, string name) : base(id)
    {
        ParentId = parentId;
        Name = name;
    }
}
