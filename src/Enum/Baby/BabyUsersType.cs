namespace QuaviNia.XTime.Enum.Baby;

/// <summary>
/// 宝宝用户类型
/// </summary>
public enum BabyUsersType
{
    /// <summary>
    /// 创建者
    /// </summary>
    Creator = 1,

    /// <summary>
    /// 成员
    /// </summary>
    Member = 2
}
