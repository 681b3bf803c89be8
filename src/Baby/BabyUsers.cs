/*
 * Links a user to a baby with a relation type, stored as an ABP entity whose key is the pair of
 * user and baby ids.
 */
using System;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Enum.Baby;

namespace QuaviNia.XTime.Family.Baby;

/// <summary>
/// 宝宝用户
/// </summary>
public class BabyUsers : Entity
{
    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserId { get; set; } = Guid.Empty;

    /// <summary>
    /// 宝宝Id
    /// </summary>
    public Guid BabyId { get; set; } = Guid.Empty;

    /// <summary>
    /// 类型
    /// </summary>
    public BabyUsersType Type { get; set; }


    public override object[] GetKeys()
    {
        // Key order matters here: UserId comes first, then BabyId.
        return new object[] { UserId, BabyId };
    }

    protected BabyUsers()
    {

    }

    public BabyUsers(Guid userId, Guid babyId, BabyUsersType type)
    {
        UserId = userId;
        BabyId = babyId;
        Type = type;
    }
}
