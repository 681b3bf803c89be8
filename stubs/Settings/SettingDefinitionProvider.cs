// Stand-in for ABP's Volo.Abp.Settings SettingDefinitionProvider and ISettingDefinitionContext.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings;

/// <summary>
/// What a provider defines its settings into.
/// </summary>
public interface ISettingDefinitionContext
{
}

/// <summary>
/// Defines a module's settings; registered by convention, so each provider is discovered.
/// </summary>
public abstract class SettingDefinitionProvider : ITransientDependency
{
    /// <summary>
    /// Adds this provider's settings to the context.
    /// </summary>
    public abstract void Define(ISettingDefinitionContext context);
}
