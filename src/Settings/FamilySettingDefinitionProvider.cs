/*
 * Setting provider with no definitions; Define adds nothing to the context.
 */
using Volo.Abp.Settings;

namespace QuaviNia.XTime.Family.Settings;

public class FamilySettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
