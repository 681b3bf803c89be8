/*
 * Table prefix, schema and connection string name for this module's persistence.
 */
namespace QuaviNia.XTime.Family;

public static class FamilyDbProperties
{
    public static string DbTablePrefix { get; set; } = "Family";

    public static string DbSchema { get; set; } = null;

    public const string ConnectionStringName = "Family";
}
