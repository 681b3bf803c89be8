/*
 * Builds, edits and re-links baby records through the ABP repositories, resolving region ids to
 * names along the way. Create and update both call SetRegion first. They then push every argument
 * through the entity's setters so their enum and name checks run, and finally hand the entity to
 * the repository. Region lookups walk upward from the most specific id given: county to city to
 * province. A missing record or region raises BusinessException.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.Baby;
using QuaviNia.XTime.Site.Common;


namespace QuaviNia.XTime.Family.Baby.Manager;

/// <summary>
/// Domain service with no state beyond the two injected repositories; GuidGenerator and
/// CurrentTenant come from the DomainService base.
/// </summary>
public class BabysManager : DomainService
{
    private readonly IRegionsRepository _regionsRepository;
    private readonly IBabysRepository _babysRepository;

    public BabysManager(IRegionsRepository regionsRepository, IBabysRepository babysRepository)
    {
        _regionsRepository = regionsRepository;
        _babysRepository = babysRepository;
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="name"></param>
    /// <param name="sex"></param>
    /// <param name="avator"></param>
    /// <param name="birthday"></param>
    /// <param name="parentName"></param>
    /// <param name="parentMobile"></param>
    /// <param name="fatherHeight"></param>
    /// <param name="motherHeight"></param>
    /// <param name="babyBirthWeight"></param>
    /// <param name="birthWeeks"></param>
    /// <param name="birthDays"></param>
    /// <param name="birthType"></param>
    /// <param name="motherWeight"></param>
    /// <param name="babysCount"></param>
    /// <param name="expectedDate"></param>
    /// <param name="isBirth"></param>
    /// <param name="carePerson"></param>
    /// <param name="provinceId"></param>
    /// <param name="cityId"></param>
    /// <param name="countyId"></param>
    /// <param name="address"></param>
    /// <param name="sort"></param>
    /// <returns></returns>
    public async Task<Babys> CreateAsync(
        Guid? userId, string name, Sex sex, string avator, DateOnly birthday, string parentName,
        string parentMobile, double fatherHeight, double motherHeight, double babyBirthWeight, int birthWeeks, int birthDays, BirthType birthType,
        double motherWeight, int babysCount, DateOnly expectedDate, bool isBirth, CarePerson carePerson, int provinceId, int cityId,
        int countyId, string address, int sort
    )
    {
        // Starts from placeholder values (empty strings, zero, 19000101 dates); every field is then
        // overwritten by the setters below, so validation runs in one place.
        Babys babys = new Babys(GuidGenerator.Create(), CurrentTenant.Id, null, "", 0, "", 19000101, "", "", 0, 0, 0, 0, 0, BirthType.First, 0, 0, 19000101, false, CarePerson.Mother, 0, "", 0, "", 0, "", "", 0);
        // Region goes first. On a new entity all region ids are 0, so a city-only call clears no
        // county and a province-only call always counts as a change.
        await SetRegion(babys, provinceId, cityId, countyId).ConfigureAwait(false);
        // Normalises an empty Guid to null so that unowned babies share one representation.
        await SetUserId(babys, userId).ConfigureAwait(false);
        babys.SetAddress(address);
        babys.SetAvator(avator);
        babys.SetBirthday(birthday);
        babys.SetBabyBirthWeight(babyBirthWeight);
        babys.SetBirthWeeks(birthWeeks);
        babys.SetBirthDays(birthDays);
        babys.SetBabysCount(babysCount);
        babys.SetBirthType(birthType);
        babys.SetMotherHeight(motherHeight);
        babys.SetMotherWeight(motherWeight);
        babys.SetParentMobile(parentMobile);
        babys.SetParentName(parentName);
        // SetName is the one string setter here that throws on bad text: an empty or whitespace
        // name aborts creation after the region was resolved.
        babys.SetName(name);
        babys.SetSex(sex);
        babys.SetSort(sort);
        babys.SetFatherHeight(fatherHeight);
        babys.SetExpectedDate(expectedDate);
        babys.SetIsBirth(isBirth);
        babys.SetCarePerson(carePerson);
        // autoSave is false, so the row is written when the surrounding unit of work commits, not
        // during this call.
        babys = await _babysRepository.InsertAsync(babys, false).ConfigureAwait(false);
        return babys;
    }



    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <param name="sex"></param>
    /// <param name="avator"></param>
    /// <param name="birthday"></param>
    /// <param name="parentName"></param>
    /// <param name="parentMobile"></param>
    /// <param name="fatherHeight"></param>
    /// <param name="motherHeight"></param>
    /// <param name="babyBirthWeight"></param>
    /// <param name="birthWeeks"></param>
    /// <param name="birthDays"></param>
    /// <param name="birthType"></param>
    /// <param name="motherWeight"></param>
    /// <param name="babysCount"></param>
    /// <param name="expectedDate"></param>
    /// <param name="isBirth"></param>
    /// <param name="carePerson"></param>
    /// <param name="provinceId"></param>
    /// <param name="cityId"></param>
    /// <param name="countyId"></param>
    /// <param name="address"></param>
    /// <param name="sort"></param>
    /// <returns></returns>
    /// <exception cref="BusinessException"></exception>

    public async virtual Task<Babys> UpdateAsync(
        Guid id, string name, Sex sex, string avator, DateOnly birthday, string parentName,
        string parentMobile, double fatherHeight, double motherHeight, double babyBirthWeight, int birthWeeks, int birthDays, BirthType birthType,
        double motherWeight, int babysCount, DateOnly expectedDate, bool isBirth, CarePerson carePerson, int provinceId, int cityId,
        int countyId, string address, int sort
    )
    {
        // Looks the record up by id through a filtered list and takes the first match; ABP's data
        // filter excludes soft-deleted records by default.
        Babys? babys = (await _babysRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false)).FirstOrDefault();
        // A missing id throws BusinessException before any field is touched.
        if (babys is null) { throw new BusinessException("{0}不存在。", nameof(id)); }
        // Unlike CreateAsync, this path leaves UserId alone; passing all region ids as 0 keeps the
        // stored region unchanged.
        await SetRegion(babys, provinceId, cityId, countyId).ConfigureAwait(false);
        babys.SetAddress(address);
        babys.SetAvator(avator);
        babys.SetBirthday(birthday);
        babys.SetBabyBirthWeight(babyBirthWeight);
        babys.SetBirthWeeks(birthWeeks);
        babys.SetBirthDays(birthDays);
        babys.SetBabysCount(babysCount);
        babys.SetBirthType(birthType);
        babys.SetMotherHeight(motherHeight);
        babys.SetMotherWeight(motherWeight);
        babys.SetParentMobile(parentMobile);
        babys.SetParentName(parentName);
        babys.SetName(name);
        babys.SetSex(sex);
        babys.SetSort(sort);
        babys.SetFatherHeight(fatherHeight);
        babys.SetExpectedDate(expectedDate);
        babys.SetIsBirth(isBirth);
        babys.SetCarePerson(carePerson);
        // Marks the tracked entity as updated; ABP fills the auditing fields from
        // FullAuditedAggregateRoot on save.
        babys = await _babysRepository.UpdateAsync(babys).ConfigureAwait(false);
        return babys;
    }


    /// <summary>
    /// 更新UserId
    /// </summary>
    /// <param name="id"></param>
    /// <param name="userId"></param>
    /// <returns></returns>
    /// <exception cref="BusinessException"></exception>
    public async virtual Task<Babys> UpdateUserIdAsync(Guid id, Guid? userId)
    {
        Babys? babys = (await _babysRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false)).FirstOrDefault();
        if (babys is null) { throw new BusinessException("{0}不存在。", nameof(id)); }
        // Only UserId changes; every other field keeps its stored value.
        await SetUserId(babys, userId).ConfigureAwait(false);
        babys = await _babysRepository.UpdateAsync(babys).ConfigureAwait(false);
        return babys;
    }

    /// <summary>
    /// Fills region ids and names from the most specific positive id and ignores the broader ones,
    /// so a county id decides city and province from its parents even if cityId or provinceId
    /// differ. When all three ids are 0 or negative, the entity is left as it was.
    /// </summary>
    private async Task SetRegion([Required(ErrorMessage = "{0}不能为空。")] Babys babys, int provinceId, int cityId, int countyId)
    {
        // Example: countyId 12 has ParentId 5, and city 5 has ParentId 1, so the baby ends with
        // county 12, city 5, province 1 and their names.
        if (countyId > 0)
        {
            // The county is fetched as a filtered list and then checked for null, while its
            // parents use GetAsync.
            Regions? county = (await _regionsRepository.GetListAsync(x => x.Id == countyId).ConfigureAwait(false)).FirstOrDefault();
            if (county is null) { throw new BusinessException("{0}不存在。", nameof(countyId)); }
            Regions? city = await _regionsRepository.GetAsync(x => x.Id == county.ParentId).ConfigureAwait(false);
            if (city is null) { throw new BusinessException("{0}不存在。", nameof(county.ParentId)); }
            Regions? province = await _regionsRepository.GetAsync(x => x.Id == city.ParentId).ConfigureAwait(false);
            if (province is null) { throw new BusinessException("{0}不存在。", nameof(city.ParentId)); }
            // All six fields are written only after the three lookups succeed, so a failed lookup
            // leaves the region as it was.
            babys.CountyId = county.Id;
            babys.County = county.Name;
            babys.CityId = city.Id;
            babys.City = city.Name;
            babys.ProvinceId = province.Id;
            babys.Province = province.Name;
        }
        else if (cityId > 0)
        {
            Regions? city = await _regionsRepository.GetAsync(x => x.Id == cityId).ConfigureAwait(false);
            if (city is null) { throw new BusinessException("{0}不存在。", nameof(cityId)); }
            Regions? province = await _regionsRepository.GetAsync(x => x.Id == city.ParentId).ConfigureAwait(false);
            if (province is null) { throw new BusinessException("{0}不存在。", nameof(city.ParentId)); }
            // A county of another city is cleared.
            if (babys.CityId != city.Id) { babys.CountyId = 0; babys.County = ""; }
            // Example: a baby in city 3 with county 7 is called with cityId 5. The county resets
            // to 0 and empty, the city becomes 5, and the province follows city 5's parent.
            babys.CityId = city.Id;
            babys.City = city.Name;
            babys.ProvinceId = province.Id;
            babys.Province = province.Name;
        }
        else if (provinceId > 0)
        {
            // With only a province given, the city and county fields are kept while the province
            // stays the same, and cleared when it changes.
            Regions? province = await _regionsRepository.GetAsync(x => x.Id == provinceId).ConfigureAwait(false);
            if (province is null) { throw new BusinessException("{0}不存在。", nameof(provinceId)); }
            // Example: with stored province 1 and city 5, calling with provinceId 1 clears
            // nothing, while calling with provinceId 2 resets all city and county fields.
            if (babys.ProvinceId != province.Id) { babys.CityId = 0; babys.City = ""; babys.CountyId = 0; babys.County = ""; }
            babys.ProvinceId = province.Id;
            babys.Province = province.Name;
        }
    }

    private async Task SetUserId([Required(ErrorMessage = "{0}不能为空。")] Babys babys, Guid? userId)
    {
        // Both null and Guid.Empty become null; the method has no await, so its task is already
        // complete when returned.
        babys.UserId = userId == null || userId == Guid.Empty ? null : userId;
    }
}
