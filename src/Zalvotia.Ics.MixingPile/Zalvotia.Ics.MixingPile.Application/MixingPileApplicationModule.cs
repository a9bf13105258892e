/*
 * Registers the AutoMapper object mapper for this module and loads its mapping profiles. The
 * module depends on the domain, contracts, DDD application, setting management, AutoMapper and
 * caching modules.
 */
using Zalvotia.Ics.MixingPile.Records;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Caching;
using Volo.Abp.Modularity;
using Volo.Abp.SettingManagement;

namespace Zalvotia.Ics.MixingPile;

[DependsOn(typeof(MixingPileDomainModule), typeof(MixingPileApplicationContractsModule),
    typeof(AbpDddApplicationModule), typeof(AbpSettingManagementApplicationModule),
    typeof(AbpAutoMapperModule))]
[DependsOn(typeof(AbpCachingModule))]
public class MixingPileApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<MixingPileApplicationModule>();
        // validate: true checks each loaded map when the configuration is built, so a member left
        // unmapped under that map's MemberList rule is reported as an error.
        Configure<AbpAutoMapperOptions>(options => { options.AddMaps<MixingPileApplicationModule>(validate: true); });
    }
}
