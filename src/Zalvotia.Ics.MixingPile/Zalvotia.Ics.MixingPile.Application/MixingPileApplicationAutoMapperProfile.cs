/*
 * Declares the AutoMapper mappings for the mixing pile application layer. Entities map to DTOs and
 * event transfer objects, and create and update DTOs map back to entities.
 */
using AutoMapper;
using Zalvotia.Ics.MixingPile.Clients;
using Zalvotia.Ics.MixingPile.Clients.Dtos;
using Zalvotia.Ics.MixingPile.Records;
using Zalvotia.Ics.MixingPile.Records.Dtos;
using Zalvotia.Ics.MixingPile.Records.Etos;
namespace Zalvotia.Ics.MixingPile;

public class MixingPileApplicationAutoMapperProfile : Profile
{
    public MixingPileApplicationAutoMapperProfile()
    {
        CreateMap<MixingPileDetail, MixingPileDetailDto>();

        CreateMap<MixingPileClient, MixingPileClientDto>();
       // MemberList.Source makes configuration validation check that every member of the input DTO
       // maps onto the entity, not that every entity member gets filled.
       CreateMap<CreateUpdateMixingPileClientDto, MixingPileClient>(MemberList.Source);

// EquipmentName is ignored so that the record DTO passes validation while this map leaves that
// property unset.
CreateMap<MixingPileRecord, MixingPileRecordDto>().ForMember(x => x.EquipmentName, options => options.Ignore());
        CreateMap<MixingPileData, MixingPileDataDto>();
CreateMap<MixingPileHeartBeat, MixingPileHeartBeatDto>();

//Eto
CreateMap<MixingPileRecord, MixingPileRecordEto>();
CreateMap<MixingPileDetail, MixingPileDetailEto>();

//PileRealTimeData
CreateMap<CreatePileRealTimeDataDto, PileRealTimeData>(MemberList.Source);
CreateMap<UpdatePileRealTimeDataDto, PileRealTimeData>(MemberList.Source);
CreateMap<PileRealTimeData, PileRealTimeDataDto>();
CreateMap<CreatePileRealTimeDataDto, PileRealTimeDataEto>(MemberList.Source);

    }
}
