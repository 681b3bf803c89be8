/*
 * Holds only the setting group name; no setting names are declared.
 */
namespace QuaviNia.XTime.Family.Settings;

public static class FamilySettings
{
    public const string GroupName = "Family";
}
