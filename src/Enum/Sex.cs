namespace QuaviNia.XTime.Enum;

/// <summary>
/// 性别
/// </summary>
public enum Sex
{
    /// <summary>
    /// 男
    /// </summary>
    Male = 1,

    /// <summary>
    /// 女
    /// </summary>
    Female = 2
}
