/*
 * Base class for the module's application services that ties their localization resource and
 * object mapper context to this module.
 */
using Zalvotia.Ics.MixingPile.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.MixingPile;

public abstract class MixingPileAppService : ApplicationService
{
    protected MixingPileAppService()
    {
        LocalizationResource = typeof(MixingPileResource);
        ObjectMapperContext = typeof(MixingPileApplicationModule);
    }
}
