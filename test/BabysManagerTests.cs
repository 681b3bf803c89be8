/*
 * Exercises BabysManager through a fully started module. The tests check what is stored after
 * create, update and user linking, how region ids are filled in or cleared along the ParentId
 * chain, and which inputs are rejected before anything is stored. Most tests read back through
 * IBabysRepository rather than trusting the entity the manager returns.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.Baby;
using QuaviNia.XTime.Family.Baby;
using QuaviNia.XTime.Family.Baby.Manager;
using QuaviNia.XTime.Family.Settings;
using QuaviNia.XTime.Site.Common;
using Xunit;

namespace QuaviNia.XTime.Family.Tests;

/// <summary>
/// Starts FamilyDomainModule as an ABP host does for each test, with two province-city chains
/// stored: 1 &gt; 11 &gt; 111 and 2 &gt; 21.
/// </summary>
public class BabysManagerTests : IAsyncLifetime
{
    /// <summary>
    /// xUnit builds a new instance for each test and runs InitializeAsync first, so every test gets
    /// its own application and empty singleton stores.
    /// </summary>
    private IAbpApplicationWithInternalServiceProvider _application = null!;

    /// <summary>
    /// The manager is transient, so each access resolves a new one. All of them share the singleton
    /// repositories.
    /// </summary>
    private BabysManager Manager => _application.ServiceProvider.GetRequiredService<BabysManager>();

    private IBabysRepository Babies => _application.ServiceProvider.GetRequiredService<IBabysRepository>();

    public async Task InitializeAsync()
    {
        _application = await AbpApplicationFactory.CreateAsync<FamilyDomainModule>();
        await _application.InitializeAsync();
        IRegionsRepository regions = _application.ServiceProvider.GetRequiredService<IRegionsRepository>();
        await regions.InsertAsync(new Regions(1, 0, "Zhejiang"));
        await regions.InsertAsync(new Regions(11, 1, "Hangzhou"));
        await regions.InsertAsync(new Regions(111, 11, "Xihu"));
        await regions.InsertAsync(new Regions(2, 0, "Jiangsu"));
        await regions.InsertAsync(new Regions(21, 2, "Nanjing"));
    }

    public async Task DisposeAsync()
    {
        await _application.ShutdownAsync();
        _application.Dispose();
    }

    /// <summary>
    /// Province and city default to 0 with county 111, so each created baby relies on the manager
    /// to fill in Hangzhou and Zhejiang.
    /// </summary>
    private Task<Babys> CreateAsync(Guid? userId = null, string name = "Mia", Sex sex = Sex.Female, BirthType birthType = BirthType.First,
        CarePerson carePerson = CarePerson.Mother, int countyId = 111)
    {
        return Manager.CreateAsync(userId, name, sex, "a.png", new DateOnly(2026, 5, 21), "Fang", "138", 175, 163, 3.3, 39, 2,
            birthType, 62, 1, new DateOnly(2026, 5, 25), true, carePerson, 0, 0, countyId, "Road 1", 3);
    }

    /// <summary>
    /// Every value differs from the ones CreateAsync passes, so an assertion can only pass if that
    /// field was actually overwritten.
    /// </summary>
    private Task<Babys> UpdateAsync(Guid id, int provinceId, int cityId, int countyId)
    {
        return Manager.UpdateAsync(id, "Leo", Sex.Male, "b.png", new DateOnly(2025, 1, 2), "Wei", "139", 180, 160, 3.1, 38, 1,
            BirthType.Second, 58, 2, new DateOnly(2025, 1, 9), false, CarePerson.Father, provinceId, cityId, countyId, "Road 2", 7);
    }

    [Fact]
    public void Module_serves_manager_repositories_and_settings_provider()
    {
        Assert.NotNull(_application.ServiceProvider.GetService<BabysManager>());
        // IsType needs the exact class, which shows that the convention registered BabysRepository
        // behind the interface.
        Assert.IsType<BabysRepository>(Babies);
        Assert.IsType<RegionsRepository>(_application.ServiceProvider.GetService<IRegionsRepository>());
        Assert.NotNull(_application.ServiceProvider.GetService<FamilySettingDefinitionProvider>());
    }

    [Fact]
    public async Task CreateAsync_stores_baby_with_region_chain_and_tenant()
    {
        Guid tenant = Guid.NewGuid();
        Guid user = Guid.NewGuid();
        // Change stores the tenant in a static AsyncLocal, so the repository's own CurrentTenant
        // instance sees it too. Disposing restores the host (null), which is why the list after
        // the block is empty.
        using (_application.ServiceProvider.GetRequiredService<ICurrentTenant>().Change(tenant))
        {
            Babys created = await CreateAsync(user);

            Babys stored = Assert.Single(await Babies.GetListAsync(x => x.Id == created.Id));
            Assert.Equal((tenant, user), (stored.TenantId, stored.UserId));
            Assert.Equal("Mia", stored.Name);
            Assert.Equal((111, "Xihu", 11, "Hangzhou", 1, "Zhejiang"),
                (stored.CountyId, stored.County, stored.CityId, stored.City, stored.ProvinceId, stored.Province));
            // Dates are stored as yyyyMMdd numbers, so 21 May 2026 becomes 20260521.
            Assert.Equal((20260521, 20260525), (stored.Birthday, stored.ExpectedDate));
        }
        // Another tenant does not see the baby.
        Assert.Empty(await Babies.GetListAsync(x => true));
    }

    [Fact]
    public async Task UpdateAsync_overwrites_fields_and_rejects_unknown_id()
    {
        Babys created = await CreateAsync();

        await UpdateAsync(created.Id, 0, 21, 0);

        Babys stored = (await Babies.GetAsync(x => x.Id == created.Id))!;
        Assert.Equal(("Leo", Sex.Male, "b.png", 20250102, "Wei", "139"),
            (stored.Name, stored.Sex, stored.Avator, stored.Birthday, stored.ParentName, stored.ParentMobile));
        Assert.Equal((180d, 160d, 3.1, 38, 1, BirthType.Second, 58d, 2, 20250109, false, CarePerson.Father, "Road 2", 7),
            (stored.FatherHeight, stored.MotherHeight, stored.BabyBirthWeight, stored.BirthWeeks, stored.BirthDays, stored.BirthType,
            stored.MotherWeight, stored.BabysCount, stored.ExpectedDate, stored.IsBirth, stored.CarePerson, stored.Address, stored.Sort));
        // Updating an id that was never stored throws, even though the county it passes is valid.
        await Assert.ThrowsAsync<BusinessException>(() => UpdateAsync(Guid.NewGuid(), 0, 0, 111));
    }

    [Fact]
    public async Task UpdateUserIdAsync_links_and_unlinks_user()
    {
        Babys created = await CreateAsync();
        Guid user = Guid.NewGuid();

        await Manager.UpdateUserIdAsync(created.Id, user);
        Assert.Equal(user, (await Babies.GetAsync(x => x.Id == created.Id))!.UserId);

        // Guid.Empty counts as no user, and the stored UserId goes back to null.
        await Manager.UpdateUserIdAsync(created.Id, Guid.Empty);
        Assert.Null((await Babies.GetAsync(x => x.Id == created.Id))!.UserId);
    }

    [Fact]
    public async Task Region_rules()
    {
        Babys babys = await CreateAsync();

        // A city alone fills city and province; a county of another city is cleared.
        babys = await UpdateAsync(babys.Id, 0, 21, 0);
        // City 21 has ParentId 2, so the province becomes Jiangsu. County 111 belongs to city 11,
        // so it is reset to 0.
        Assert.Equal((0, 21, "Nanjing", 2, "Jiangsu"), (babys.CountyId, babys.CityId, babys.City, babys.ProvinceId, babys.Province));

        // A new province alone clears city and county.
        babys = await UpdateAsync(babys.Id, 1, 0, 0);
        Assert.Equal((0, 0, 1, "Zhejiang"), (babys.CountyId, babys.CityId, babys.ProvinceId, babys.Province));

        // All three at 0 keep the region.
        babys = await UpdateAsync(babys.Id, 0, 0, 0);
        // With every id at 0, the update leaves province 1 from the previous step in place.
        Assert.Equal((0, 0, 1), (babys.CountyId, babys.CityId, babys.ProvinceId));

        // An unknown county throws before anything is stored.
        await Assert.ThrowsAsync<BusinessException>(() => CreateAsync(countyId: 999));
        // Only the baby from the start of this test is stored, so the failed create added nothing.
        Assert.Single(await Babies.GetListAsync(x => true));

        // An unknown province alone names provinceId.
        BusinessException exception = await Assert.ThrowsAsync<BusinessException>(() => UpdateAsync(babys.Id, 999, 0, 0));
        // The exception message is the name of the parameter that failed the lookup.
        Assert.Equal("provinceId", exception.Message);
    }

    [Fact]
    public async Task CreateAsync_rejects_blank_name_and_unnamed_enum_values()
    {
        await Assert.ThrowsAsync<ArgumentException>(() => CreateAsync(name: " "));
        // Sex 0 and BirthType 3 match no named member, and the manager rejects such values just as
        // it rejects a whitespace name.
        await Assert.ThrowsAsync<ArgumentException>(() => CreateAsync(sex: 0));
        await Assert.ThrowsAsync<ArgumentException>(() => CreateAsync(birthType: (BirthType)3));
        await Assert.ThrowsAsync<ArgumentException>(() => CreateAsync(carePerson: 0));
        Assert.Empty(await Babies.GetListAsync(x => true));
    }
}
