namespace QuaviNia.XTime.Enum.Baby;

/// <summary>
/// 胎次
/// </summary>
public enum BirthType
{
    /// <summary>
    /// 一胎
    /// </summary>
    First = 1,

    /// <summary>
    /// 二胎
    /// </summary>
    Second = 2
}
