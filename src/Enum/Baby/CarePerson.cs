namespace QuaviNia.XTime.Enum.Baby;

/// <summary>
/// 养育人
/// </summary>
public enum CarePerson
{
    /// <summary>
    /// 父亲
    /// </summary>
    Father = 1,

    /// <summary>
    /// 母亲
    /// </summary>
    Mother = 2
}
