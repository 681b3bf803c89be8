// Stand-in for ABP's Volo.Abp.Guids IGuidGenerator and its generator.
using System;

namespace Volo.Abp.Guids;

/// <summary>
/// Creates Ids for new entities.
/// </summary>
public interface IGuidGenerator
{
    /// <summary>
    /// A new Guid.
    /// </summary>
    Guid Create();
}

/// <summary>
/// Creates time-ordered Guids, which keep inserts in key order.
/// </summary>
public class SequentialGuidGenerator : IGuidGenerator
{
    /// <inheritdoc />
    public Guid Create()
    {
        return Guid.CreateVersion7();
    }
}
