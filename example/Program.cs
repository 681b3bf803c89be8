/*
 * Runs the family domain module from a console and shows how a baby is created from a county id
 * alone. The region chain must be stored before CreateAsync, because the manager completes the
 * city and province from it and rejects a county it cannot find.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.Baby;
using QuaviNia.XTime.Family;
using QuaviNia.XTime.Family.Baby;
using QuaviNia.XTime.Family.Baby.Manager;
using QuaviNia.XTime.Site.Common;

// Starts the module as an ABP host does, stores a province, a city and a county, and creates a baby
// in that county.
using IAbpApplicationWithInternalServiceProvider application = await AbpApplicationFactory.CreateAsync<FamilyDomainModule>().ConfigureAwait(false);
await application.InitializeAsync().ConfigureAwait(false);

// The repository is a singleton, so these rows go into the same in-memory store the manager reads.
// Regions carry no tenant, so any tenant can see them.
IRegionsRepository regionsRepository = application.ServiceProvider.GetRequiredService<IRegionsRepository>();
await regionsRepository.InsertAsync(new Regions(33, 0, "浙江省")).ConfigureAwait(false);
await regionsRepository.InsertAsync(new Regions(3301, 33, "杭州市")).ConfigureAwait(false);
await regionsRepository.InsertAsync(new Regions(330106, 3301, "西湖区")).ConfigureAwait(false);

BabysManager babysManager = application.ServiceProvider.GetRequiredService<BabysManager>();
// Province and city are passed as 0 and only county 330106 is given. As the tests expect, the
// manager follows ParentId up to 3301 and then 33, so the line printed below shows all three
// names.
Babys babys = await babysManager.CreateAsync(
    Guid.NewGuid(), "小满", Sex.Female, "", new DateOnly(2026, 5, 21), "王芳", "13800000000", 175, 163, 3.3, 39, 2,
    BirthType.First, 62, 1, new DateOnly(2026, 5, 25), true, CarePerson.Mother, 0, 0, 330106, "文三路1号", 0
).ConfigureAwait(false);

Console.WriteLine($"id: {babys.Id}");
Console.WriteLine($"name: {babys.Name}, sex: {babys.Sex}, birthday: {babys.Birthday}");
Console.WriteLine($"region: {babys.Province} {babys.City} {babys.County}");
Console.WriteLine($"user: {babys.UserId}");

await application.ShutdownAsync().ConfigureAwait(false);
