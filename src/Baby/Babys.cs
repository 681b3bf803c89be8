/*
 * Holds a baby's profile as a multi-tenant, soft-deletable, fully audited aggregate: name, sex,
 * avatar, birth data, parents' measurements, pregnancy details, carer, region and display order.
 * The long constructor assigns every field directly with no checks. Each fluent setter returns the
 * same instance so calls can be chained, and three of them reject enum values that are not
 * defined. Dates are kept as integers in yyyyMMdd form. Region fields have internal setters, so
 * code in the same assembly, such as the domain manager, fills ids and names together.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.Baby;

namespace QuaviNia.XTime.Family.Baby;

/// <summary>
/// 宝宝
/// </summary>
public class Babys : FullAuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// Tenant that owns the record; null means the host side under ABP multi-tenancy.
    /// </summary>
    public Guid? TenantId { get; set; }


    /// <summary>
    /// Optional owning user; the manager stores null rather than an empty Guid.
    /// </summary>
    public Guid? UserId { get; set; }

    /// <summary>
    /// 名字
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Name { get; private set; }

    /// <summary>
    /// 性别
    /// </summary>
    public Sex Sex { get; private set; }

    /// <summary>
    /// 宝宝头像
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Avator { get; private set; }

    /// <summary>
    /// 宝宝生日
    /// </summary>
    public int Birthday { get; private set; }

    /// <summary>
    /// 联系人
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string ParentName { get; private set; }

    /// <summary>
    /// 监护人手机号
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string ParentMobile { get; private set; }

    /// <summary>
    /// 父亲身高
    /// </summary>
    public double FatherHeight { get; private set; }

    /// <summary>
    /// 母亲身高
    /// </summary>
    public double MotherHeight { get; private set; }

    /// <summary>
    /// 宝宝出生体重
    /// </summary>
    public double BabyBirthWeight { get; private set; }

    /// <summary>
    /// 生产周数
    /// </summary>
    public int BirthWeeks { get; private set; }

    /// <summary>
    /// 生产周数中的天数
    /// </summary>
    public int BirthDays { get; private set; }

    /// <summary>
    /// 胎次
    /// </summary>
    public BirthType BirthType { get; private set; }

    /// <summary>
    /// 孕妇体重
    /// </summary>
    public double MotherWeight { get; private set; }

    /// <summary>
    /// 宝宝个数
    /// </summary>
    public int BabysCount { get; private set; }

    /// <summary>
    /// 预产期
    /// </summary>
    public int ExpectedDate { get; private set; }

    /// <summary>
    /// 是否生产
    /// </summary>
    public bool IsBirth { get; private set; }

    /// <summary>
    /// 养育人
    /// </summary>
    public CarePerson CarePerson { get; private set; }

    /// <summary>
    /// 省Id
    /// </summary>
    public int ProvinceId { get; internal set; }

    /// <summary>
    /// 省
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Province { get; internal set; }

    /// <summary>
    /// 市Id
    /// </summary>
    public int CityId { get; internal set; }

    /// <summary>
    /// 市
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string City { get; internal set; }

    /// <summary>
    /// 县Id
    /// </summary>
    public int CountyId { get; internal set; }

    /// <summary>
    /// 县
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string County { get; internal set; }

    /// <summary>
    /// 详细地址
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Address { get; private set; }

    /// <summary>
    /// 显示顺序
    /// </summary>
    public int Sort { get; private set; }

    /// <summary>
    /// Parameterless constructor for the ORM to materialise rows; it leaves every property at its
    /// default.
    /// </summary>
    protected Babys()
    {
    }

    /// <summary>
    /// Assigns all values as given and skips the setter checks; the manager calls it with
    /// placeholders and then applies the setters.
    /// </summary>
    public Babys(
        Guid id, Guid? tenantId, Guid? userId, string name, Sex sex, string avator, int birthday, string parentName,
        string parentMobile, double fatherHeight, double motherHeight, double babyBirthWeight, int birthWeeks, int birthDays, BirthType birthType,
        double motherWeight, int babysCount, int expectedDate, bool isBirth, CarePerson carePerson, int provinceId, string province, int cityId,
        string city, int countyId, string county, string address, int sort
    ) : base(id)
    {
        TenantId = tenantId;
        UserId = userId;
        Name = name;
        Sex = sex;
        Avator = avator;
        Birthday = birthday;
        ParentName = parentName;
        ParentMobile = parentMobile;
        FatherHeight = fatherHeight;
        MotherHeight = motherHeight;
        BabyBirthWeight = babyBirthWeight;
        BirthWeeks = birthWeeks;
        BirthDays = birthDays;
        BirthType = birthType;
        MotherWeight = motherWeight;
        BabysCount = babysCount;
        ExpectedDate = expectedDate;
        IsBirth = isBirth;
        CarePerson = carePerson;
        ProvinceId = provinceId;
        Province = province;
        CityId = cityId;
        City = city;
        CountyId = countyId;
        County = county;
        Address = address;
        Sort = sort;
    }

    public Babys SetName([Required][MaxLength(200)] string name)
    {
        // ABP's Check throws ArgumentException for null, empty or whitespace names before storing;
        // the 200-character limit is stated only by the attribute.
        Check.NotNullOrWhiteSpace(name, nameof(name));
        Name = name;
        return this;
    }

    public Babys SetSex(Sex sex)
    {
        // Enum.IsDefined accepts only named members, so an integer cast to Sex outside the named
        // values is refused with ArgumentException.
        if (!System.Enum.IsDefined(typeof(Sex), sex)) { throw new ArgumentException("{0}参数错误", nameof(sex)); }
        Sex = sex;
        return this;
    }

    public Babys SetAvator([MaxLength(500)] string avator)
    {
        // Stored as given, including null; the length limit is declared only by the attribute.
        Avator = avator;
        return this;
    }

    public Babys SetBirthday(DateOnly birthday)
    {
        // Formats year, month and day as eight digits and parses them to an int, so comparing the
        // integers compares the dates; ExpectedDate uses the same encoding.
        Birthday = int.Parse(birthday.ToString("yyyyMMdd"));
        return this;
    }

    public Babys SetParentName([MaxLength(200)] string parentName)
    {
        ParentName = parentName;
        return this;
    }

    public Babys SetParentMobile([MaxLength(500)] string parentMobile)
    {
        ParentMobile = parentMobile;
        return this;
    }

    public Babys SetFatherHeight([Range(40d, 260d, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] double fatherHeight)
    {
        // The value is stored unchanged; the 40 to 260 range is carried by the attribute and not
        // checked in this body.
        FatherHeight = fatherHeight;
        return this;
    }

    public Babys SetMotherHeight([Range(40d, 260d, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] double motherHeight)
    {
        MotherHeight = motherHeight;
        return this;
    }

    /// <summary>
    /// Shares the 1 to 250 range with SetMotherWeight; stored without a check here.
    /// </summary>
    public Babys SetBabyBirthWeight([Range(1d, 250d, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] double babyBirthWeight)
    {
        BabyBirthWeight = babyBirthWeight;
        return this;
    }

    public Babys SetBirthWeeks([Range(1, 44, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] int birthWeeks)
    {
        // Weeks of gestation, declared 1 to 44; BirthDays holds the extra days within the week.
        BirthWeeks = birthWeeks;
        return this;
    }

    public Babys SetBirthDays([Range(1, 6, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] int birthDays)
    {
        // Declared range of 1 to 6 days beyond BirthWeeks; stored as given.
        BirthDays = birthDays;
        return this;
    }

    public Babys SetBirthType(BirthType birthType)
    {
        // Same defined-value guard as SetSex, applied to BirthType.
        if (!System.Enum.IsDefined(typeof(BirthType), birthType)) { throw new ArgumentException("{0}参数错误", nameof(birthType)); }
        BirthType = birthType;
        return this;
    }

    public Babys SetMotherWeight([Range(1d, 250d, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] double motherWeight)
    {
        MotherWeight = motherWeight;
        return this;
    }

    public Babys SetBabysCount([Range(1, 10, ErrorMessage = "{0}范围需要在{1}和{2}之间。")] int babysCount)
    {
        // Declared range of 1 to 10 babies; stored as given.
        BabysCount = babysCount;
        return this;
    }

    public Babys SetExpectedDate(DateOnly expectedDate)
    {
        // Uses the yyyyMMdd integer encoding shared with SetBirthday.
        ExpectedDate = int.Parse(expectedDate.ToString("yyyyMMdd"));
        return this;
    }

    public Babys SetIsBirth(bool isBirth)
    {
        // Plain flag; no other field changes when it toggles.
        IsBirth = isBirth;
        return this;
    }

    public Babys SetCarePerson(CarePerson carePerson)
    {
        // Same defined-value guard as SetSex, applied to CarePerson.
        if (!System.Enum.IsDefined(typeof(CarePerson), carePerson)) { throw new ArgumentException("{0}参数错误", nameof(carePerson)); }
        CarePerson = carePerson;
        return this;
    }

    public Babys SetAddress([MaxLength(500)] string address)
    {
        // Free-text detail kept beside the region fields, which are set through their internal
        // setters instead.
        Address = address;
        return this;
    }

    public Babys SetSort(int sort)
    {
        // Display order; any int is accepted, including negatives and duplicates.
        Sort = sort;
        return this;
    }

}
